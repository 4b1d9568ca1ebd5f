/*
 * Keeps a shared list of scheduled tasks loaded from the data provider and checks it every 30
 * seconds on a timer. The start and reload methods fill the list under a lock on the list itself,
 * raising the before and after collection events around each rebuild. The timer handler copies the
 * list and calls Execute on each task that does not report an active execution. Add and remove
 * calls change the list and raise per-task events. XML export and import move task lists through
 * XmlSerializer, and import writes them to the data provider and then reloads the list.
 */
using System;
using System.Collections.Generic;
using System.Timers;
using System.Diagnostics;
using System.Xml;
using System.Xml.Serialization;
using System.IO;

using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.Filter;


namespace it.Soldevia.FX.TORRITRA
{
    public static class SchedulerManager
    {
        public delegate void AfterCollectionChangedCallback(List<Task> tasks);
        public static event AfterCollectionChangedCallback AfterCollectionChanged;

        public delegate void BeforeCollectionChangedCallback(List<Task> tasks);
        public static event BeforeCollectionChangedCallback BeforeCollectionChanged;

        public delegate void TaskRemoveCallback(Task task);
        public static event TaskRemoveCallback TaskRemove;

        public delegate void TaskAddedCallback(Task task);
        public static event TaskAddedCallback TaskAdded;

       
        //Timer
        static Timer tmrScheduler = new Timer(30000);
        /// <summary>
        /// Shared with the timer thread, so every change goes through lock(tasks). The Tasks
        /// property hands out this same instance without a lock.
        /// </summary>
        static List<Task> tasks = new List<Task>();

        public static User User
        {
            get
            {
                return _user;
            }
        }
        static User _user;

        //Proprietà
        public static IDataProvider IDP
        {
            get
            {
                return _IDP;
            }
            set
            {
                _IDP = value;
            }
        }
        static IDataProvider _IDP;


        public static void StartScheduler()
        {
            if (BeforeCollectionChanged != null) BeforeCollectionChanged(tasks);
            // A repeated start rebuilds the list rather than adding the tasks again.
            lock (tasks)
            {
                tasks.Clear();
                // Loads only tasks whose user id is not empty, which is the opposite of the
                // general tasks loaded by the other overloads.
                Main.IDP.ReadList<Task>(tasks, new FilterElement(Task.IdUserProp, FilterOperator.NotEqualsTo, "", false), DAL.CascadeType.All, false);
            }
            if (AfterCollectionChanged != null) AfterCollectionChanged(tasks);

            // Removing the handler before adding it leaves exactly one subscription, so repeated
            // starts don't run each task several times per tick.
            tmrScheduler.Elapsed -= new ElapsedEventHandler(tmrScheduler_Elapsed);
            tmrScheduler.Elapsed += new ElapsedEventHandler(tmrScheduler_Elapsed);
            tmrScheduler.Enabled = true;
            tmrScheduler.Start();
        }

        public static void StartScheduler(User user)
        {
            // The user is stored even when null, but then nothing is loaded and the timer is not
            // started.
            _user = user;
            if (user == null) return;

            if (BeforeCollectionChanged != null) BeforeCollectionChanged(tasks);
            lock (tasks)
            {
                // The list is cleared only when the timer was already running. On a first start
                // the reads append to whatever the list already holds.
                if (tmrScheduler.Enabled)
                {
                    tmrScheduler.Stop();
                    if (tasks != null) tasks.Clear();
                }

                //Leggo i task dell'utente
                Main.IDP.ReadList<Task>(tasks, new FilterElement(Task.IdUserProp, FilterOperator.EqualsTo, _user.Id, false), DAL.CascadeType.All, false);
                //Leggo i task generali, quelli senza utente
                Main.IDP.ReadList<Task>(tasks, new FilterElement(Task.IdUserProp, FilterOperator.EqualsTo, "", false), DAL.CascadeType.All, false);
            }

            if (AfterCollectionChanged != null) AfterCollectionChanged(tasks);

            tmrScheduler.Elapsed -= new ElapsedEventHandler(tmrScheduler_Elapsed);
            tmrScheduler.Elapsed += new ElapsedEventHandler(tmrScheduler_Elapsed);
            tmrScheduler.Enabled = true;
            tmrScheduler.Start();
        }
        /// <summary>
        /// Stops the timer while rebuilding so a tick can't fire during the change. It reloads the
        /// current user's tasks, when a user is set, and then those with an empty user id.
        /// </summary>
        public static void ReLoadTasks()
        {
            if (BeforeCollectionChanged != null) BeforeCollectionChanged(tasks);

            tmrScheduler.Stop();
            lock (tasks)
            {
                tasks.Clear();

                if (_user != null) Main.IDP.ReadList<Task>(tasks, new FilterElement(Task.IdUserProp, FilterOperator.EqualsTo, _user.Id, false), DAL.CascadeType.All, false);

                Main.IDP.ReadList<Task>(tasks, new FilterElement(Task.IdUserProp, FilterOperator.EqualsTo, "", false), DAL.CascadeType.All, false);
            }

            if (AfterCollectionChanged != null) AfterCollectionChanged(tasks);

            tmrScheduler.Start();
        }

        /// <summary>
        /// The timer is stopped for the whole loop and always started again at the end, even if it
        /// was stopped before the call.
        /// </summary>
        public static void RemoveTasks(System.Collections.IList lTasks)
        {
            tmrScheduler.Stop();

            foreach (Task uTask in lTasks)
            {
                RemoveTask(uTask);
            }

            tmrScheduler.Start();
        }

        public static void RemoveTask(Task t)
        {
            // Saving the previous state keeps a call from RemoveTasks, made while the timer is
            // stopped, from restarting it halfway through the loop.
            Boolean bOldState = tmrScheduler.Enabled;

            if (bOldState) tmrScheduler.Stop();

            lock (tasks) tasks.Remove(t);
            // The task is taken out of memory first and then deleted through its own Delete.
            t.Delete();

            if (TaskRemove != null) TaskRemove(t);

            if (bOldState) tmrScheduler.Start();
        }

        public static void AddTask(Task t)
        {
            lock (tasks) tasks.Add(t);
            if (TaskAdded != null) TaskAdded(t);
        }

        public static List<Task> Tasks
        {
            get { return tasks; }
        }

        /// <summary>
        /// System.Timers.Timer raises this on a pool thread every 30000 ms. IsActiveExecution is
        /// checked again right before Execute.
        /// </summary>
        static void tmrScheduler_Elapsed(object sender, ElapsedEventArgs e)
        {
            //Scandire la lista dei task e chiedere se va eseguito:
            // A copy is walked, so the list may change on another thread meanwhile.
            Task[] lTasks;
            lock (tasks) lTasks = tasks.ToArray();
            foreach (Task uTask in lTasks)
            {
                Debug.WriteLine(String.Format("{0} - {1}", uTask.Description, uTask.IsActiveExecution()));

                if (!uTask.IsActiveExecution()) uTask.Execute();
            }
        }

        public static void ExportXML(String filename)
        {
            SchedulerManager.ExportXML(filename, tasks);
        }

        /// <summary>
        /// The serializer is built from the runtime type of lTasks, so the XML root follows
        /// whatever list type is passed in.
        /// </summary>
        public static void ExportXML(String filename, System.Collections.IList lTasks)
        {
            XmlSerializer serializer = new XmlSerializer(lTasks.GetType());
            // Deleting and recreating the file before OpenWrite matters because OpenWrite doesn't
            // truncate: a shorter document would otherwise leave old bytes at the end.
            if (File.Exists(filename)) File.Delete(filename);

            FileStream fs = File.Create(filename);
            fs.Close();

            FileInfo fi = new FileInfo(filename);
            Stream stmXml;

            stmXml = fi.OpenWrite();
            serializer.Serialize(stmXml, lTasks);
            stmXml.Close();
        }

        //Questa funzione importa i task da un file XML e li registra nella tabella dei task
        //poi ricarica la schedulazione dei task
        public static List<Task> ImportXML(String filename)
        {
            List<Task> l = SchedulerManager.ReadXML(filename);
            IDataProvider dp = Main.IDP;

            foreach (Task uTask in l)
            {
                //Controllo se l'id task esiste già
                if (!dp.FindObject<Task>(uTask, false))
                    dp.Create<Task>(uTask);
                else
                    dp.Update<Task>(uTask);
            }

            // Reloading stops and restarts the timer and brings in the imported tasks that match
            // the current user or have no user.
            SchedulerManager.ReLoadTasks();

            return l;
        }

        public static List<Task> ReadXML(String filename)
        {
            List<Task> l = new List<Task>();
            XmlSerializer serializer = new XmlSerializer(l.GetType());

            FileInfo fi = new FileInfo(filename);
            Stream stmXml;

            stmXml = fi.OpenRead();
            try
            {
                // DTDs and external resolution are turned off. A document containing a DTD throws
                // and ends up in the empty catch below.
                XmlReaderSettings settings = new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null };
                using (XmlReader reader = XmlReader.Create(stmXml, settings))
                {
                    // On any failure l keeps the empty list created above, so callers get zero
                    // tasks rather than an exception.
                    l = serializer.Deserialize(reader) as List<Task>;
                }
            }
            catch { }

            stmXml.Close();

            return l;
        }

    }
}
