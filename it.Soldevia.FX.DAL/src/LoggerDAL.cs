using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// The day's log: the machine it runs on and its entries, serialized whole to the daily file.
    /// </summary>
    public class LoggerDAL
    {
        public delegate void LogAddedEventHandler(LogItem item);
        public event LogAddedEventHandler LogAdded;

        private List<LogItem> mItems = new List<LogItem>();
        private string mFileName;

        public LoggerDAL()
        {
        }

        public LoggerDAL(string fileName)
        {
            mFileName = fileName;
        }

        [XmlIgnore]
        public string FileName
        {
            get { return mFileName; }
        }

        public string ApplicationName { get; set; }
        public string ApplicationVersion { get; set; }
        public string MachineName { get; set; }
        public string MachineAddress { get; set; }
        public string OSVersion { get; set; }
        public string UserSO { get; set; }

        public List<LogItem> Items
        {
            get { return mItems; }
            set { mItems = value; }
        }

        /// <summary>
        /// Stamps the entry with the logged user, appends it and notifies the listeners.
        /// </summary>
        public void TraceLog(LogItem item)
        {
            if (item.UserName == null)
                item.UserName = LoggerManager.UserName;
            mItems.Add(item);
            if (LogAdded != null)
                LogAdded(item);
        }
    }
}
