/*
 * LoggerManager keeps one process-wide LoggerDAL and adds a LogItem to it for each traced event:
 * creating, updating or deleting an entity, errors, info, procedures, connections and application
 * start and stop. ActivateLogger must run first, because every Trace method returns without
 * recording while no logger exists. Each item added raises LogAdded, which leads to SaveLogger.
 * Without a data provider, SaveLogger writes the whole logger as XML to a daily file under
 * StartupPath\LOG on a background worker. With a data provider, it saves just that item through
 * it. Old daily files are pruned down to MaxLogFile. OpenDalItemLog goes the other way: it
 * rebuilds an entity from a record and opens its form.
 */
using System;
using System.ComponentModel;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL
{
    public static class LoggerManager
    {
        /// <summary>
        /// Null until ActivateLogger runs. After that it is the instance every Trace method writes
        /// to and the one the background writer serializes.
        /// </summary>
        private static LoggerDAL mLogger;
        /// <summary>
        /// Path of the current daily file, set by LoadXML. While it is null, the background writer
        /// writes nothing.
        /// </summary>
        private static string _filename = null;

        /// <summary>
        /// Number of matching XML files kept in LOG, counting the newest by name.
        /// </summary>
        public static int MaxLogFile = 25;
        /// <summary>
        /// Read each time a file name is built, so it must be set before activation to name the
        /// file and to limit which files are pruned.
        /// </summary>
        public static string FilePrefix = null;
        public static string UserName;
        /// <summary>
        /// When this is set, each new item is saved through it instead of rewriting the XML file.
        /// </summary>
        public static IDataProvider IDP;
        public static bool EnableLogMessageBox = true;
        public static bool EnableLogFieldValue = false;
        /// <summary>
        /// Stops entity, error, info and procedure tracing. Application start and stop, connection
        /// and disconnection are still recorded.
        /// </summary>
        public static bool Pause = false;

        public static void ActivateLogger()
        {
            // A second call does nothing, so the worker handler and the LogAdded subscription are
            // attached only once.
            if (mLogger != null) return;
            // GenerateLogFile is called here and again inside LoadXML. The second call finds the
            // file the first one created and returns the same path.
            mLogger = new LoggerDAL(GenerateLogFile());
            // LoadXML may replace mLogger with the instance read from today's file, so events must
            // be wired after it.
            LoadXML();
            LoggerManager.logWriter.WorkerSupportsCancellation = true;
            LoggerManager.logWriter.DoWork += new System.ComponentModel.DoWorkEventHandler(logWriter_DoWork);
            // Subscribing after LoadXML ties LogAdded to the instance actually in use, so every
            // traced item is saved.
            mLogger.LogAdded += mLogger_LogAdded;
        }

        private static void PopulateLogItem()
        {
            mLogger.ApplicationName = System.Windows.Forms.Application.ProductName;
            mLogger.ApplicationVersion = System.Windows.Forms.Application.ProductVersion;
            mLogger.MachineName = System.Environment.MachineName;
            System.Net.IPHostEntry ipEntry = System.Net.Dns.GetHostEntry(System.Environment.MachineName);
            System.Net.IPAddress[] addrList = ipEntry.AddressList;
            mLogger.MachineAddress = "";
            foreach (System.Net.IPAddress ip in addrList)
            {
                if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork) mLogger.MachineAddress += " " + ip.ToString();
            }
            mLogger.MachineAddress = mLogger.MachineAddress.Trim();
            mLogger.OSVersion = System.Environment.OSVersion.ToString();
            mLogger.UserSO = System.Environment.UserName;
        }

        private static void LoadXML()
        {
            _filename = GenerateLogFile();
            // A null path means the LOG folder could not be created. The freshly constructed
            // logger is then kept and no file is read.
            if (_filename == null) return;
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LoggerDAL));
            System.IO.FileInfo fi = new System.IO.FileInfo(_filename);
            System.IO.Stream ws = fi.OpenRead();
            try
            {
                // A new empty file cannot be parsed. The exception is swallowed and mLogger stays
                // the constructed instance, which then starts the day's records.
                mLogger = serializer.Deserialize(ws) as LoggerDAL;
            }
            catch { }
            ws.Close();
        }

        public static LoggerDAL CurrentLogger()
        {
            // Activates the logger on first use. The Trace methods test mLogger directly, so they
            // never activate it themselves.
            if (mLogger == null) ActivateLogger();
            return mLogger;
        }

        private static string GenerateLogFile()
        {
            string fname = null;
            // If the LOG folder is missing and cannot be created, the result is null, which turns
            // off file logging.
            if (!Directory.Exists(System.Windows.Forms.Application.StartupPath + "\\LOG"))
            {
                try
                {
                    Directory.CreateDirectory(System.Windows.Forms.Application.StartupPath + "\\LOG");
                }
                catch { return null; }
            }
            if (FilePrefix == null)
            {
                // The name is the date in yyyyMMdd form, with FilePrefix and an underscore in
                // front when a prefix is set, for example LOG\Srv_yyyyMMdd.xml.
                fname = System.Windows.Forms.Application.StartupPath + "\\LOG\\" + System.DateTime.Now.ToString("yyyyMMdd") + ".xml";
            }
            else
            {
                fname = System.Windows.Forms.Application.StartupPath + "\\LOG\\" + FilePrefix + "_" + System.DateTime.Now.ToString("yyyyMMdd") + ".xml";
            }
            // An existing file is returned before any pruning, so old files are deleted only when
            // a day's file is first created.
            if (File.Exists(fname)) return fname;
            FileStream fs = File.Create(fname);
            fs.Close();
            DirectoryInfo di = new DirectoryInfo(System.Windows.Forms.Application.StartupPath + "\\LOG");
            FileInfo[] fiArray = null;
            // With no prefix, *.xml matches every XML file in LOG, prefixed ones included.
            if (FilePrefix == null)
                fiArray = di.GetFiles("*.xml");
            else fiArray = di.GetFiles(FilePrefix + "*.xml");
            // Within one prefix, the yyyyMMdd names sort in date order, so after the reverse the
            // newest, including the file just created, comes first. With MaxLogFile 25 and 27
            // files, indexes 25 and 26, the two oldest, are deleted.
            Array.Sort(fiArray, (f1,f2)=> f1.Name.CompareTo(f2.Name) );
            Array.Reverse(fiArray);
            if (fiArray.Length > MaxLogFile)
            {
                for (int nIndex = MaxLogFile; nIndex < fiArray.Length; nIndex++)
                {
                    File.Delete(fiArray[nIndex].FullName);
                }
            }
            
            return fname;
        }

        public static void OpenLastDalItemLog(System.Windows.Forms.FormClosingEventHandler formClosing)
        {
            // Needs an active logger with at least one item, and takes the most recent one.
            LogItem log = mLogger.Items[mLogger.Items.Count - 1];
            OpenDalItemLog(log, formClosing);
        }

        public static void OpenDalItemLog(LogItem log)
        {
            OpenDalItemLog(log, null);
        }

        public static void OpenDalItemLog(LogItem log, System.Windows.Forms.FormClosingEventHandler formClosing)
        {
            // Records from TraceError, TraceStartProcedure and TraceEndProcedure for an IDalItem
            // never have these names set, so they cannot be reopened.
            if (log.ClassAssemblyName == null || log.ClassName == null) return;
            System.Reflection.Assembly ass = null;
            try
            {
                // ".dll" is appended unless the stored assembly name already ends with it,
                // ignoring case.
                if (log.ClassAssemblyName.EndsWith(".dll", true, System.Globalization.CultureInfo.CurrentCulture))
                    ass = System.Reflection.Assembly.LoadFrom(log.ClassAssemblyName);
                else ass = System.Reflection.Assembly.LoadFrom(log.ClassAssemblyName + ".dll");
            }
            catch { }
            if (ass == null) return;
            IDalItem item = null;
            try
            {
                // The type name is rebuilt as assembly name + "." + class name, because the record
                // stores only Type.Name. A type whose namespace differs from its assembly name
                // gives null and the method returns.
                item = ass.CreateInstance(log.ClassAssemblyName + "." + log.ClassName) as IDalItem;
            }
            catch { }
            if (item == null) return;

            // The key property is found through the table attribute's FieldKey and given the
            // stored ClassID string, so it must accept a string value.
            PropertyInfo prinfo = it.Soldevia.FX.DAL.MapperHelper.GetID_Property(item.GetType(), MapperHelper.GetTableAttribute(item.GetType()).FieldKey);
            prinfo.SetValue(item, log.ClassID, null);
            System.Windows.Forms.Form mdiParent = null;
            // The first open MDI container becomes the parent of the entity form. With none open,
            // null is passed.
            foreach (System.Windows.Forms.Form f in System.Windows.Forms.Application.OpenForms)
                if (f.IsMdiContainer) { mdiParent = f; break; }
            it.Soldevia.FX.DAL.FormDalItemFactory.OpenItemForm(item.GetType(), item, mdiParent, formClosing);
        }


        private static void mLogger_LogAdded(LogItem item)
        {
            // Every item added to the logger is saved at once, either to the file or to the
            // database.
            SaveLogger(item);
        }

        /// <summary>
        /// A single worker is shared by all saves, so only one file write runs at a time.
        /// </summary>
        private static BackgroundWorker logWriter = new BackgroundWorker();
        private static void logWriter_DoWork(object sender, DoWorkEventArgs e)
        {
            System.Xml.Serialization.XmlSerializer serializer = new System.Xml.Serialization.XmlSerializer(typeof(LoggerDAL));
            if (_filename == null) return;
            System.IO.FileInfo fi = new System.IO.FileInfo(_filename);
            System.IO.Stream ws = fi.OpenWrite();
            // The whole logger, every record so far, is written from the start of the file on each
            // save.
            serializer.Serialize(ws, CurrentLogger());
            ws.Close();
        }

        public static void SaveLogger(LogItem item)
        {
            // On the file path, messages are pumped until the previous write finishes, because
            // RunWorkerAsync throws when the worker is busy. On the database path, only the new
            // item is saved.
            if (LoggerManager.IDP == null)
            {
                while (logWriter.IsBusy) System.Windows.Forms.Application.DoEvents();
                logWriter.RunWorkerAsync();
            }
            else
                //Save verso il database 
                item.Save(LoggerManager.IDP);
        }

        /// <summary>
        /// The entity type needs a table attribute whose key property has a non-null value, because
        /// that value is turned into the string ClassID.
        /// </summary>
        private static void SetDalItemLog(LogItem log, IDalItem item)
        {
            log.ClassLabel = item.LabelEntity;
            System.Type t = item.GetType();
            it.Soldevia.FX.Attributes.DBAttribute.DBTableAttribute dbtabnam = it.Soldevia.FX.DAL.MapperHelper.GetTableAttribute(t);
            System.Reflection.PropertyInfo IDorKey = it.Soldevia.FX.DAL.MapperHelper.GetID_Property(t, dbtabnam.FieldKey);
            log.ClassID = IDorKey.GetValue(item, null).ToString();
            log.ClassDescription = item.ClassDescription;
        }

        /// <summary>
        /// Masks the Password and Pwd values before a connection string is logged. If the string
        /// cannot be parsed, the result is null instead of the raw text.
        /// </summary>
        private static string HideConnectionPassword(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString)) return connectionString;
            try
            {
                System.Data.Common.DbConnectionStringBuilder builder = new System.Data.Common.DbConnectionStringBuilder();
                builder.ConnectionString = connectionString;
                foreach (string key in new string[] { "Password", "Pwd" })
                    if (builder.ContainsKey(key)) builder[key] = "*****";
                return builder.ConnectionString;
            }
            catch { return null; }
        }

        public static void TraceCreateDalItem(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            // Log records are not traced themselves, so logging a LogItem adds no further log
            // records.
            if (obj is LogItem) return;
            IDalItem item = obj as IDalItem;
            if (item == null) return;
            LogItem newItem = new LogItem();
            SetDalItemLog(newItem, item);

            if (obj != null)
            {
                // The assembly name and short type name are what OpenDalItemLog later uses to
                // rebuild the entity.
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.CreateDalItem;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceDeleteDalItem(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            if (obj is LogItem) return;
            IDalItem item = obj as IDalItem;
            if (item == null) return;
            LogItem newItem = new LogItem();
            SetDalItemLog(newItem, item);

            if (obj != null)
            {
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.DeleteDalItem;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceUpdateDalItem(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            if (obj is LogItem) return;
            IDalItem item = obj as IDalItem;
            if (item == null) return;
            LogItem newItem = new LogItem();
            SetDalItemLog(newItem, item);
            if (obj != null)
            {
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.UpdateDalItem;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceError(object obj, string message)
        {
            if (LoggerManager.Pause) return;
            if (mLogger == null) return;
            LogItem newItem = new LogItem();

            // For an IDalItem, the entity's label, ID and description are stored. For any other
            // object, its type and its ToString text are stored instead.
            IDalItem item = obj as IDalItem;
            if (item != null)
            {
                SetDalItemLog(newItem, item);
            }
            else
                if (obj != null)
                {
                    newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                    newItem.ClassName = obj.GetType().Name;
                    newItem.ClassLabel = obj.ToString();
                }
            newItem.OperationType = LoggerOperationType.Error;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceInfo(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            LogItem newItem = new LogItem();
            if (obj != null)
            {
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.Info;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        /// <summary>
        /// Unlike entity tracing, this ignores Pause, so application start is always recorded once
        /// the logger is active.
        /// </summary>
        public static void TraceApplicationStart(object obj, string message)
        {
            if (mLogger == null) return;
            LogItem newItem = new LogItem();
            if (obj != null)
            {
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.ApplicationStart;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceApplicationStop(object obj, string message)
        {
            // Also ignores Pause, so application stop is recorded while tracing is paused.
            if (mLogger == null) return;
            LogItem newItem = new LogItem();
            if (obj != null)
            {
                newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                newItem.ClassName = obj.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.ApplicationStop;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceConnection(IDataProvider dp, string message)
        {
            if (mLogger == null) return;
            LogItem newItem = new LogItem();
            if (dp != null)
            {
                // The label holds the provider's connection string with its password masked, or
                // null if it could not be parsed.
                newItem.ClassLabel = HideConnectionPassword(dp.ConnectionString);
                newItem.ClassAssemblyName = dp.GetType().Assembly.GetName().Name;
                newItem.ClassName = dp.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.Connection;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceDisconnection(IDataProvider dp, string message)
        {
            if (mLogger == null) return;
            LogItem newItem = new LogItem();
            if (dp != null)
            {
                // Same masking as for connections, so the password never reaches the log through a
                // disconnection record.
                newItem.ClassLabel = HideConnectionPassword(dp.ConnectionString);
                newItem.ClassAssemblyName = dp.GetType().Assembly.GetName().Name;
                newItem.ClassName = dp.GetType().Name;
            }
            newItem.OperationType = LoggerOperationType.Disconnect;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceStartProcedure(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            LogItem newItem = new LogItem();

            IDalItem item = obj as IDalItem;
            if (item != null)
            {
                // A procedure traced with an entity records that entity's ID and label but not its
                // assembly and class names.
                SetDalItemLog(newItem, item);
            }
            else
                if (obj != null)
                {
                    newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                    newItem.ClassName = obj.GetType().Name;
                    newItem.ClassLabel = obj.ToString();
                }
            newItem.OperationType = LoggerOperationType.StartProcedere;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }

        public static void TraceEndProcedure(object obj, string message)
        {
            if (mLogger == null) return;
            if (LoggerManager.Pause) return;
            LogItem newItem = new LogItem();

            IDalItem item = obj as IDalItem;
            if (item != null)
            {
                // Matches TraceStartProcedure, so start and end records of the same object hold
                // the same identifying fields.
                SetDalItemLog(newItem, item);
            }
            else
                if (obj != null)
                {
                    newItem.ClassAssemblyName = obj.GetType().Assembly.GetName().Name;
                    newItem.ClassName = obj.GetType().Name;
                    newItem.ClassLabel = obj.ToString();
                }
            newItem.OperationType = LoggerOperationType.EndProcedure;
            newItem.Message = message;
            CurrentLogger().TraceLog(newItem);
        }
    }

}
