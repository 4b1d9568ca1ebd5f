/*
 * Shows the GPS readings as six caption and value rows, refreshed once a second. A Windows Forms
 * Timer drives the refresh, so each tick runs on the UI thread and writes the labels directly.
 * Each tick reads Main.GPS_Sensor and Main.CurrentPosition again. Closing the form stops the
 * timer.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Stato del GPS: posizione, quota, fix, PDOP e satelliti, aggiornati ogni secondo
    /// </summary>
    public class FormGpsStatus : ThmForm
    {
        private ThmGroupPanel thmGroupPanel1;
        /// <summary>
        /// The two arrays run in parallel, so index i is the caption and value of the same row: 0
        /// latitude, 1 longitude, 2 altitude, 3 fix, 4 PDOP, 5 satellites.
        /// </summary>
        private ThmHtmlLabel[] lblCaption = new ThmHtmlLabel[6];
        private ThmHtmlLabel[] lblValue = new ThmHtmlLabel[6];
        private Timer tmrUpdate;

        public FormGpsStatus()
        {
            ClientSize = new Size(340, 230);
            thmGroupPanel1 = new ThmGroupPanel();
            thmGroupPanel1.ShowButton = false;
            thmGroupPanel1.Location = new Point(9, 9);
            thmGroupPanel1.Size = new Size(322, 212);
            Controls.Add(thmGroupPanel1);
            for (int i = 0; i < 6; i++)
            {
                lblCaption[i] = new ThmHtmlLabel();
                lblCaption[i].BackColor = Color.Transparent;
                // Rows are 28 pixels apart from y 32, so row 5 sits at 172. Captions start at x 8
                // and values at x 120.
                lblCaption[i].Location = new Point(8, 32 + i * 28);
                lblCaption[i].Size = new Size(110, 22);
                thmGroupPanel1.Controls.Add(lblCaption[i]);
                lblValue[i] = new ThmHtmlLabel();
                lblValue[i].BackColor = Color.Transparent;
                lblValue[i].Location = new Point(120, 32 + i * 28);
                lblValue[i].Size = new Size(190, 22);
                thmGroupPanel1.Controls.Add(lblValue[i]);
            }

            Text = LanguageStrings.FormGpsStatus_Text;
            TextHtml = LanguageStrings.FormGpsStatus_Text;
            thmGroupPanel1.Text = LanguageStrings.FormGpsStatus_thmGroupPanel1;
            lblCaption[0].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel1;
            lblCaption[1].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel2;
            lblCaption[2].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel3;
            lblCaption[3].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel4;
            lblCaption[4].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel5;
            lblCaption[5].Text = LanguageStrings.FormGpsStatus_thmHtmlLabel11;

            tmrUpdate = new Timer();
            tmrUpdate.Interval = 1000;
            tmrUpdate.Tick += new EventHandler(tmrUpdate_Tick);
            tmrUpdate.Start();
            // Filled once right away so the values aren't blank for the first second.
            UpdateStatus();
        }

        private void tmrUpdate_Tick(object sender, EventArgs e)
        {
            UpdateStatus();
        }

        private void UpdateStatus()
        {
            // With no sensor, or a disposed one, every value shows "-".
            if (Main.GPS_Sensor == null || Main.GPS_Sensor.IsDisposed)
            {
                foreach (ThmHtmlLabel l in lblValue) l.Text = "-";
                return;
            }
            lblValue[0].Text = Main.CurrentPosition.Latitude.ToString();
            lblValue[1].Text = Main.CurrentPosition.Longitude.ToString();
            // "N" uses the current culture's grouping and decimals, so 1234.5 shows as 1,234.50
            // under an English culture.
            lblValue[2].Text = Main.GPS_Sensor.Altitude.ToString("N", CultureInfo.CurrentCulture);
            lblValue[3].Text = Main.GPS_Sensor.FixMethod.ToString();
            // One decimal: 1.84 shows as 1.8.
            lblValue[4].Text = Main.GPS_Sensor.MeanDilutionOfPrecision.Value.ToString("0.0");
            // A null satellite collection counts as 0.
            lblValue[5].Text = Main.GPS_Sensor.Satellites == null ? "0" : Main.GPS_Sensor.Satellites.Count.ToString();
        }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // Stopping the timer keeps ticks from updating a closed form.
            tmrUpdate.Stop();
            base.OnFormClosed(e);
        }
    }
}
