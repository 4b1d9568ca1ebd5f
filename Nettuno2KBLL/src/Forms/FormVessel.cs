/*
 * Edits one Vessel: its name, four dimensions and sensor points. LoadVessel copies the fields into
 * the text boxes and clones the sensors into _points, so it must run before the form is shown.
 * Add, edit and remove work only on that list, each through FormVesselSensor or a confirmation. OK
 * validates the text, writes everything into the vessel, rebuilds its shape with CreateShape and
 * returns DialogResult.OK. Cancel leaves the vessel as it was.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Dati dell'imbarcazione e posizione dei suoi sensori
    /// </summary>
    public class FormVessel : ThmForm
    {
        /// <summary>
        /// The caller's own object, changed in place on OK. FormListVessels saves it after the
        /// dialog returns.
        /// </summary>
        private Vessel _item;
        // The sensors are edited on copies, which replace the vessel's own only on OK
        private List<VesselPointSensor> _points;
        /// <summary>
        /// Six labels but five text boxes: the last label has no box.
        /// </summary>
        private ThmHtmlLabel[] lbl = new ThmHtmlLabel[6];
        private ThmTextBox txtName, txtLengthTot, txtLengthBow, txtWidthMax, txtWidthMin;
        private ThmDataListView dlvSensors;
        private OLVColumn thmColSensorType, olvColumnX, olvColumnY;
        private ThmButtonStandard btnAdd, btnEdit, btnRemove, cmdOK, cmdAnnulla;

        public FormVessel()
        {
            ClientSize = new Size(420, 420);
            StartPosition = FormStartPosition.CenterParent;
            ThmTextBox[] boxes = new ThmTextBox[5];
            // The loop runs six times but breaks at i == 5 before making a box, so boxes gets five
            // entries. Labels sit at 12 + i*30 and boxes 2 pixels higher, so for i = 4 they are at
            // 132 and 130.
            for (int i = 0; i < 6; i++)
            {
                lbl[i] = new ThmHtmlLabel();
                lbl[i].BackColor = Color.Transparent;
                lbl[i].Location = new Point(9, 12 + i * 30);
                lbl[i].Size = new Size(180, 22);
                Controls.Add(lbl[i]);
                if (i == 5) break;
                boxes[i] = new ThmTextBox();
                boxes[i].Location = new Point(195, 10 + i * 30);
                boxes[i].Size = new Size(210, 22);
                Controls.Add(boxes[i]);
            }
            // The boxes are named in creation order, top to bottom.
            txtName = boxes[0]; txtLengthTot = boxes[1]; txtLengthBow = boxes[2]; txtWidthMax = boxes[3]; txtWidthMin = boxes[4];

            thmColSensorType = new OLVColumn(); thmColSensorType.AspectName = "SensorType"; thmColSensorType.Width = 180;
            olvColumnX = new OLVColumn(); olvColumnX.AspectName = "DeltaX"; olvColumnX.Text = "X"; olvColumnX.Width = 90;
            olvColumnY = new OLVColumn(); olvColumnY.AspectName = "DeltaY"; olvColumnY.Text = "Y"; olvColumnY.Width = 90;
            dlvSensors = new ThmDataListView();
            dlvSensors.AllColumns.Add(thmColSensorType);
            dlvSensors.AllColumns.Add(olvColumnX);
            dlvSensors.AllColumns.Add(olvColumnY);
            dlvSensors.Columns.AddRange(new ColumnHeader[] { thmColSensorType, olvColumnX, olvColumnY });
            dlvSensors.FullRowSelect = true;
            dlvSensors.Location = new Point(9, 200);
            dlvSensors.Size = new Size(396, 130);
            dlvSensors.DoubleClick += new EventHandler(btnEdit_Click);
            Controls.Add(dlvSensors);

            btnAdd = NewButton(eButtonStandard.Add, 9, 336, new EventHandler(btnAdd_Click));
            btnEdit = NewButton(eButtonStandard.Edit, 49, 336, new EventHandler(btnEdit_Click));
            btnRemove = NewButton(eButtonStandard.Remove, 89, 336, new EventHandler(btnRemove_Click));
            cmdOK = NewButton(eButtonStandard.Ok, 9, 378, new EventHandler(cmdOK_Click));
            // NewButton gives every button 34 by 34; OK and Cancel are then widened.
            cmdOK.Size = new Size(120, 32);
            cmdAnnulla = NewButton(eButtonStandard.Cancel, 135, 378, new EventHandler(cmdAnnulla_Click));
            cmdAnnulla.Size = new Size(120, 32);

            // Captions are set last because InitLanguage writes into controls the lines above
            // create.
            InitLanguage();
        }

        private ThmButtonStandard NewButton(eButtonStandard kind, int x, int y, EventHandler click)
        {
            ThmButtonStandard b = new ThmButtonStandard();
            b.Kind = kind;
            b.KindSize = eButtonStandardSize.Size16;
            b.Location = new Point(x, y);
            b.Size = new Size(34, 34);
            b.Click += click;
            Controls.Add(b);
            return b;
        }

        private void InitLanguage()
        {
            Text = LanguageStrings.FormVessel_Text;
            TextHtml = LanguageStrings.FormVessel_Text;
            lbl[0].Text = LanguageStrings.FormVessel_thmHtmlLabel1;
            lbl[1].Text = LanguageStrings.FormVessel_thmHtmlLabel2;
            lbl[2].Text = LanguageStrings.FormVessel_thmHtmlLabel3;
            lbl[3].Text = LanguageStrings.FormVessel_thmHtmlLabel4;
            lbl[4].Text = LanguageStrings.FormVessel_thmHtmlLabel5;
            lbl[5].Text = LanguageStrings.FormVessel_thmHtmlLabel6;
            thmColSensorType.Text = LanguageStrings.FormVessel_thmColSensorType;
            cmdOK.Text = LanguageStrings.cmdOK_Text;
            cmdAnnulla.Text = LanguageStrings.cmdAnnulla_Text;
        }

        public void LoadVessel(Vessel item)
        {
            _item = item;
            txtName.Text = item.Name;
            // The numbers are shown with the current culture, which double.TryParse in cmdOK_Click
            // also uses, so unchanged text parses back.
            txtLengthTot.Text = item.LengthTot.ToString();
            txtLengthBow.Text = item.LengthBow.ToString();
            txtWidthMax.Text = item.WidthMax.ToString();
            txtWidthMin.Text = item.WidthMin.ToString();
            // A new list is built on each load from clones of the vessel's sensors.
            _points = new List<VesselPointSensor>();
            foreach (VesselPointSensor vps in item.VesselPoints)
                _points.Add(vps.Clone());
            dlvSensors.SetObjects(_points);
        }

        private void btnAdd_Click(object sender, EventArgs e)
        {
            FormVesselSensor frm = new FormVesselSensor();
            frm.Owner = this;
            // A new sensor joins the list only if its dialog returns OK.
            VesselPointSensor vps = new VesselPointSensor();
            frm.LoadSensor(vps);
            if (frm.ShowDialog() != DialogResult.OK) return;
            _points.Add(vps);
            dlvSensors.SetObjects(_points);
        }

        private void btnEdit_Click(object sender, EventArgs e)
        {
            VesselPointSensor vps = dlvSensors.SelectedObject as VesselPointSensor;
            if (vps == null) return;
            FormVesselSensor frm = new FormVesselSensor();
            frm.Owner = this;
            // The clone from _points is passed in, so whatever FormVesselSensor writes reaches the
            // vessel only through OK here.
            frm.LoadSensor(vps);
            if (frm.ShowDialog() == DialogResult.OK)
                dlvSensors.RefreshObject(vps);
        }

        private void btnRemove_Click(object sender, EventArgs e)
        {
            VesselPointSensor vps = dlvSensors.SelectedObject as VesselPointSensor;
            if (vps == null) return;
            if (ThmMessageBox.Show(LanguageStrings.FormVessel_btnRemove_Click, Application.ProductName,
                MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) != DialogResult.Yes)
                return;
            // Removal touches only the copied list; the vessel keeps the sensor until OK.
            _points.Remove(vps);
            dlvSensors.SetObjects(_points);
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            double lengthTot, lengthBow, widthMax, widthMin;
            // The name must be non-empty, and every number must parse in the current culture.
            // Under an Italian culture "12,5" gives 12.5, while "abc" fails. On any failure a
            // message is shown, nothing is written, and the form stays open.
            if (string.IsNullOrEmpty(txtName.Text) ||
                !double.TryParse(txtLengthTot.Text, out lengthTot) || !double.TryParse(txtLengthBow.Text, out lengthBow) ||
                !double.TryParse(txtWidthMax.Text, out widthMax) || !double.TryParse(txtWidthMin.Text, out widthMin))
            {
                ThmMessageBox.Show(LanguageStrings.FormVessel_cmdOK_Click);
                return;
            }
            _item.Name = txtName.Text;
            _item.LengthTot = lengthTot;
            _item.LengthBow = lengthBow;
            _item.WidthMax = widthMax;
            _item.WidthMin = widthMin;
            // The vessel takes over the form's list object itself, not a copy of it.
            _item.VesselPoints = _points;
            // The shape is rebuilt only after every dimension and sensor has been set, since it
            // comes from them.
            _item.CreateShape();
            DialogResult = DialogResult.OK;
            Close();
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            // Cancel writes nothing: the fields were never copied back, and the sensor edits sit
            // on clones.
            DialogResult = DialogResult.Cancel;
            Close();
        }
    }
}
