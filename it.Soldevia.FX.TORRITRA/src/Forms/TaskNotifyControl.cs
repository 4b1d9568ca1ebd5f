/*
 * Pops up a one-item menu that lists results gathered from scheduled tasks. It hooks
 * TaskExecutionComplete on every task SchedulerManager reports, and re-hooks when tasks are added
 * or removed or the whole collection is swapped. When a task finishes, UpdateTaskResult replaces
 * that task's entries in a shared result list. It then shows the control with a count, or hides it
 * when the list is empty. Clicking the item opens a results form over a copy of the list, and
 * Dispose detaches the handlers attached here.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;

using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.TORRITRA.GIS;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    [ToolboxItem(true)]
    public class TaskNotifyControl : ThmApplicationMenu
    {
        private ThmApplicationMenuItem mnuItemResults;
        private List<TaskResult> mResults = new List<TaskResult>();
        /// <summary>
        /// Id of the task being merged; it is set only for the duration of UpdateTaskResult so that
        /// the FindCurrentTask predicate can read it.
        /// </summary>
        private string _currentTaskId;

        /// <summary>
        /// Lets UpdateTaskResult re-invoke itself on the UI thread.
        /// </summary>
        private delegate void UpdateTaskResultCallback(Task task);

        public TaskNotifyControl()
        {
            Anchor = (AnchorStyles.Bottom | AnchorStyles.Right);
            BackColor = Color.Transparent;
            ItemWidth = 200;
            MenuInnerBorderColor = Color.LightCoral;
            MenuOrientation = VistaMenuOrientation.VerticalRight;
            MenuOuterBorderColor = Color.DarkRed;
            SideBarCaption = "";
            SideBarEndGradient = Color.Brown;
            SideBarStartGradient = Color.LightCoral;
            Size = new Size(214, 38);
            ItemCaptionHeight = 18;
            SideBarWidth = 14;
            // Outside the designer the control stays hidden until an update leaves a non-empty
            // result list.
            if(!DesignMode)
                Visible = false;

            mnuItemResults = new ThmApplicationMenuItem(this);
            mnuItemResults.Image = Properties.Resources.SchedulerAlarm_48;  
            mnuItemResults.SelectionEndColor = Color.SandyBrown;
            mnuItemResults.SelectionStartColor = Color.PeachPuff;
            mnuItemResults.SelectionStartColorStart = Color.SandyBrown;
            mnuItemResults.SelectionEndColorEnd = Color.PeachPuff;
            ApplicationMenuItemClick += TaskNotifyControl_ApplicationMenuItemClick;
            Items.Add(mnuItemResults);

            SchedulerManager.BeforeCollectionChanged += SchedulerManager_BeforeCollectionChanged;
            SchedulerManager.AfterCollectionChanged += SchedulerManager_AfterCollectionChanged;
            SchedulerManager.TaskRemove += SchedulerManager_TaskRemove;
            SchedulerManager.TaskAdded += SchedulerManager_TaskAdded;
            
            //
            //  aggiungo i tasks alla lista degli eventi possibili
            //
            foreach (Task task in SchedulerManager.Tasks)
                task.TaskExecutionComplete += task_TaskExecutionComplete;
        }

        private void SchedulerManager_TaskAdded(Task task)
        {
            task.TaskExecutionComplete += task_TaskExecutionComplete;
        }

        private void SchedulerManager_TaskRemove(Task task)
        {
            task.TaskExecutionComplete -= task_TaskExecutionComplete;
            // Clearing the removed task's results before the update drops all its entries from
            // mResults; a run-once task keeps its results so they can still be shown.
            if (task.Execution != TaskExecutionType.RunOnceAtNextStart)
                task.QueryResult.Clear();
            UpdateTaskResult(task);
        }

        private void SchedulerManager_AfterCollectionChanged(List<Task> tasks)
        {
            foreach (Task task in tasks)
                task.TaskExecutionComplete += task_TaskExecutionComplete;
        }

        /// <summary>
        /// Detaches from the tasks currently in SchedulerManager.Tasks rather than from the
        /// argument. AfterCollectionChanged then attaches to the list it is handed, so a task
        /// present before and after a swap ends with one handler.
        /// </summary>
        private void SchedulerManager_BeforeCollectionChanged(List<Task> tasks)
        {
            foreach (Task task in SchedulerManager.Tasks)
                task.TaskExecutionComplete -= task_TaskExecutionComplete;
        }

        void TaskNotifyControl_ApplicationMenuItemClick(ApplicationMenuItemClickArgs e)
        {
            // The form gets its own copy, so later merges into mResults do not change what it
            // shows.
            List<TaskResult> _mResults = new List<TaskResult>(mResults.ToArray());

            FormTaskResults frm = new FormTaskResults(_mResults);
            Form target;
            // The form opens as an MDI child: of the parent form itself when that form is the MDI
            // container, otherwise of that form's MDI parent.
            if (ParentForm.IsMdiContainer)
                target = ParentForm;
            else
                target = ParentForm.MdiParent;

            frm.MdiParent = target;
            frm.Show();
        }

        private void task_TaskExecutionComplete(object sender, EventArgs e)
        {
            // Events whose sender is not a Task are ignored.
            Task task = sender as Task;
            if (task == null)
                return;

            //
            //  se è da eseguire una volta sola finchè lo elaboro qui rischio che non lo elimini
            //
            if (task.Execution == TaskExecutionType.RunOnceAtNextStart)
            {
                // A run-once task is removed at once; TaskRemove then refreshes the list with its
                // results.
                SchedulerManager.RemoveTask(task);
            }
            else
                UpdateTaskResult(task);
        }

        private void UpdateTaskResult(Task task)
        {
            // Task events can arrive off the UI thread, so the call is marshalled back. Any
            // exception raised by Invoke is discarded and that update is dropped.
            if (InvokeRequired)
            {
                try
                {
                    Invoke(new UpdateTaskResultCallback(UpdateTaskResult), new object[] { task });
                }
                catch { }
                return;
            }

            // Drops every entry owned by this task, then appends its current results. Example:
            // with three entries from task A and two from task B, A finishing with one result
            // leaves three entries and the description "Trovati 3 elementi".
            _currentTaskId = task.Id;
            mResults.RemoveAll(FindCurrentTask);

            if (task.QueryResult.Count > 0)
                mResults.AddRange(task.QueryResult);
            _currentTaskId = null;

            // With nothing left the control hides; otherwise it refreshes its caption and moves in
            // front of its sibling controls.
            if (mResults.Count == 0)
                Visible = false;
            else
            {
                ReloadControl();
                Visible = true;
                BringToFront();
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                SchedulerManager.BeforeCollectionChanged -= SchedulerManager_BeforeCollectionChanged;
                SchedulerManager.AfterCollectionChanged -= SchedulerManager_AfterCollectionChanged;
                SchedulerManager.TaskRemove -= SchedulerManager_TaskRemove;
                SchedulerManager.TaskAdded -= SchedulerManager_TaskAdded;
                foreach (Task task in SchedulerManager.Tasks)
                    task.TaskExecutionComplete -= task_TaskExecutionComplete;
            }
            base.Dispose(disposing);
        }

        private void ReloadControl()
        {
            mnuItemResults.Text = "Avvisi";
            mnuItemResults.Description = string.Format("Trovati {0} elementi", mResults.Count);
            Refresh();
        }

        /// <summary>
        /// Results with no owner task never match, so they survive every merge.
        /// </summary>
        private bool FindCurrentTask(TaskResult tr)
        {
            if (tr.OwnerTask == null)
                return false;
            else if(tr.OwnerTask.Id == _currentTaskId)
                return true;
            else
                 return false;
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<TaskResult> Results
        {
            get { return mResults; }
            set { mResults = value; }
        }

    }
}
