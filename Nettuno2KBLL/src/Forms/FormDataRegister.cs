/*
 * Shows whether recording is running and lists each point registered while the form is open. The
 * constructor subscribes to DataRegister's static events, and OnFormClosed removes the
 * subscriptions. Each handler goes through BeginInvoke, so the controls are changed on the form's
 * UI thread whichever thread raises the event. The point count on the label comes from the current
 * project, not from the rows shown.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Stato della registrazione e punti registrati nella sessione corrente
    /// </summary>
    public class FormDataRegister : ThmForm
    {
        private ThmHtmlLabel lblState;
        private ThmDataListView dlvPoints;
        private ThmButtonStandard btnStop;

        public FormDataRegister()
        {
            ClientSize = new Size(520, 360);
            Text = "Registrazione";
            TextHtml = "Registrazione";
            lblState = new ThmHtmlLabel();
            lblState.BackColor = Color.Transparent;
            lblState.Location = new Point(9, 12);
            lblState.Size = new Size(380, 22);
            Controls.Add(lblState);
            btnStop = new ThmButtonStandard();
            btnStop.Kind = eButtonStandard.Close;
            btnStop.Text = "Interrompi";
            btnStop.Location = new Point(395, 6);
            btnStop.Size = new Size(116, 32);
            btnStop.Click += new EventHandler(btnStop_Click);
            Controls.Add(btnStop);
            dlvPoints = new ThmDataListView();
            // Each column reads the point property named by its AspectName. The "{0:0.00}" format
            // shows a depth of 12.3456 as 12.35.
            dlvPoints.AllColumns.Add(NewColumn("Number", "N.", 60, null));
            dlvPoints.AllColumns.Add(NewColumn("UtcDate", "Data", 150, null));
            dlvPoints.AllColumns.Add(NewColumn("Depth", "Profondità", 100, "{0:0.00}"));
            dlvPoints.AllColumns.Add(NewColumn("LocationString", "Posizione", 200, null));
            // AllColumns holds the columns the view knows about, and Columns the ones it shows;
            // both must be filled.
            dlvPoints.Columns.AddRange(dlvPoints.AllColumns.ToArray());
            dlvPoints.FullRowSelect = true;
            dlvPoints.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            dlvPoints.Location = new Point(9, 44);
            dlvPoints.Size = new Size(502, 306);
            Controls.Add(dlvPoints);

            // These are static events, so they keep the form reachable until OnFormClosed
            // unsubscribes.
            DataRegister.PointRegister += DataRegister_PointRegister;
            DataRegister.Started += DataRegister_Changed;
            DataRegister.Stopped += DataRegister_Changed;
            // Sets the label and button once, since no event may arrive before the first change.
            UpdateState();
        }

        private OLVColumn NewColumn(string aspect, string text, int width, string format)
        {
            OLVColumn c = new OLVColumn();
            c.AspectName = aspect;
            c.AspectToStringFormat = format;
            c.Text = text;
            c.Width = width;
            return c;
        }

        private void UpdateState()
        {
            // Counts every point in the project, so it can exceed the rows listed since the form
            // opened. It is 0 with no project.
            int count = Main.CurrentProject == null ? 0 : Main.CurrentProject.N2K.Points.Count;
            lblState.Text = string.Format(DataRegister.Recording ? "<b>Registrazione in corso</b> - punti: {0}" : "Registrazione ferma - punti: {0}", count);
            // Stopping is possible only while recording.
            btnStop.Enabled = DataRegister.Recording;
        }

        private void DataRegister_Changed(object sender, EventArgs e)
        {
            // Events raised before the window handle exists are dropped; BeginInvoke needs the
            // handle.
            if (IsHandleCreated)
                BeginInvoke(new MethodInvoker(UpdateState));
        }

        private void DataRegister_PointRegister(object sender, DataRegister.PointN2KEventArgs e)
        {
            if (!IsHandleCreated) return;
            BeginInvoke(new MethodInvoker(delegate
            {
                // The row is added before UpdateState so the label count is read after the point
                // arrived.
                dlvPoints.AddObject(e.Point);
                UpdateState();
            }));
        }

        private void btnStop_Click(object sender, EventArgs e)
        {
            DataRegister.StopRecording();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Handlers are removed before the base close, so a closed form gets no more
            // BeginInvoke calls.
            DataRegister.PointRegister -= DataRegister_PointRegister;
            DataRegister.Started -= DataRegister_Changed;
            DataRegister.Stopped -= DataRegister_Changed;
            base.OnFormClosed(e);
        }
    }
}
