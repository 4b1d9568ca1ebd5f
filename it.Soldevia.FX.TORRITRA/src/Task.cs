using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Modalità di esecuzione di un task
    /// </summary>
    public enum TaskExecutionType
    {
        /// <summary>
        /// Eseguito ad ogni controllo dello scheduler
        /// </summary>
        Periodic,
        /// <summary>
        /// Eseguito una volta e poi rimosso
        /// </summary>
        RunOnceAtNextStart
    }

    /// <summary>
    /// Task dello scheduler, tabella TORRITRA_TASKS: legge le entità di ClassName che soddisfano
    /// FilterCondition e ne mette i risultati in QueryResult. Un IdUser vuoto indica un task
    /// generale.
    /// </summary>
    [DBTable("TORRITRA_TASKS", "ID")]
    public class Task : DalItemBase
    {
        private string mId;
        private string mIdUser;
        private string mDescription;
        private TaskExecutionType mExecution;
        private string mClassName;
        private string mFilterCondition;
        private List<TaskResult> mQueryResult = new List<TaskResult>();
        private bool mActiveExecution = false;

        /// <summary>
        /// Sollevato al termine di ogni esecuzione (anche senza risultati)
        /// </summary>
        public event EventHandler TaskExecutionComplete;

        public Task()
        {
        }

        #region Properties
        public static PropertyInfo IdUserProp
        {
            get { return MapperHelper.GetPropertyInfo(typeof(Task), "IdUser"); }
        }

        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set { SetField(ref mId, value, "Id"); }
        }

        [DBField("ID_USER", "String", true, 32)]
        public string IdUser
        {
            get { return mIdUser; }
            set { SetField(ref mIdUser, value, "IdUser"); }
        }

        [DBField("DESCRIPTION", "String", true, 255)]
        public string Description
        {
            get { return mDescription; }
            set { SetField(ref mDescription, value, "Description"); }
        }

        [DBField("EXECUTION", "Int32", true)]
        public TaskExecutionType Execution
        {
            get { return mExecution; }
            set { SetField(ref mExecution, value, "Execution"); }
        }

        /// <summary>
        /// Nome completo della classe IDalItem da interrogare
        /// </summary>
        [DBField("CLASS_NAME", "String", true, 255)]
        public string ClassName
        {
            get { return mClassName; }
            set { SetField(ref mClassName, value, "ClassName"); }
        }

        /// <summary>
        /// Condizione SQL applicata alla lettura
        /// </summary>
        [DBField("FILTER_CONDITION", "String", true, 2000)]
        public string FilterCondition
        {
            get { return mFilterCondition; }
            set { SetField(ref mFilterCondition, value, "FilterCondition"); }
        }

        /// <summary>
        /// Risultati dell'ultima esecuzione
        /// </summary>
        [XmlIgnore]
        public List<TaskResult> QueryResult
        {
            get { return mQueryResult; }
        }
        #endregion

        /// <summary>
        /// True mentre il task è in esecuzione
        /// </summary>
        public bool IsActiveExecution()
        {
            return mActiveExecution;
        }

        public void Execute()
        {
            mActiveExecution = true;
            try
            {
                mQueryResult.Clear();
                Type type = null;
                foreach (Assembly asm in AppDomain.CurrentDomain.GetAssemblies())
                {
                    type = asm.GetType(mClassName, false);
                    if (type != null) break;
                }
                if (type != null && Main.IDP != null)
                {
                    List<IDalItem> items = new List<IDalItem>();
                    FilterElement filter = string.IsNullOrEmpty(mFilterCondition) ? null : new FilterElement(null, FilterOperator.None, mFilterCondition, true);
                    Main.IDP.ReadList(items, type, filter, null, CascadeType.OnlyMe, false);
                    foreach (IDalItem item in items)
                        mQueryResult.Add(new TaskResult(this, item));
                }
            }
            finally
            {
                mActiveExecution = false;
            }
            if (TaskExecutionComplete != null) TaskExecutionComplete(this, EventArgs.Empty);
        }

        public override Image ClassImage
        {
            get { return Properties.Resources.Task_32; }
        }

        public override string ClassDescription
        {
            get { return "Processo"; }
        }

        public override string LabelEntity
        {
            get { return mDescription; }
        }

        public override bool IsValidEntity()
        {
            return !string.IsNullOrEmpty(mDescription) && !string.IsNullOrEmpty(mClassName);
        }
    }
}
