using it.Soldevia.FX.DAL;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Classe con incapsulato il risultato domando erel'esecuzione
    /// di un task
    /// </summary>
    public class TaskResult
    {
        private Task mOwnerTask;
        private IDalItem mResultItem;

        #region Costructor
        /// <summary>
        /// Both values start null; the description properties then return null.
        /// </summary>
        public TaskResult()
        {
        }

        public TaskResult( Task ownerTask, IDalItem resultItem ): this()
        {
            mOwnerTask = ownerTask;
            mResultItem = resultItem;
        }
        #endregion

        /// <summary>
        /// Restituisce il task proprietario dell'oggetto
        /// </summary>
        public Task OwnerTask
        {
            get { return mOwnerTask; }
            set { mOwnerTask = value; }
        }

        public IDalItem ResultItem
        {
            get { return mResultItem; }
            set { mResultItem = value; }
        }

        /// <summary>
        /// Resutuisce la descrione del task proprietario
        /// </summary>
        public string TaskDescription
        {
            get
            {
                // Each accessor returns null rather than throwing when the task or item is
                // missing.
                if ( mOwnerTask == null ) return null;
                return mOwnerTask.Description;
            }
        }

        /// <summary>
        /// Restituisce la labael dell'item 
        /// </summary>
        public string ItemClassDescription
        {
            get
            {
                if ( mResultItem == null ) return null;
                return mResultItem.ClassDescription;
            }
        }

        /// <summary>
        /// Restituisce la descrizione dell'item 
        /// </summary>
        public string ItemLabel
        {
            get
            {
                if ( mResultItem == null ) return null;
                return mResultItem.LabelEntity;
            }
        }

        /// <summary>
        /// Restituisce l'immagine dell'item
        /// </summary>
        public System.Drawing.Image ItemClassImage
        {
            get
            {
                if ( mResultItem == null ) return null;
                return mResultItem.ClassImage;
            }
        }
    }
}
