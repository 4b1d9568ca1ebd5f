/*
 * Dialog that edits one VesselPointSensor in place: the sensor type, chosen from two fixed
 * entries, and its X/Y offsets. The constructor builds every control in code and applies the
 * localized texts. LoadSensor must run before the dialog is shown, because it stores the item that
 * the OK handler writes back to. OK copies the values only when all three fields are valid, then
 * closes with DialogResult.OK. Cancel closes through its DialogResult and leaves the item
 * unchanged.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
    /// <summary>
    /// Tipo e posizione (rispetto al centro dell'imbarcazione) di un sensore
    /// </summary>
    public class FormVesselSensor : ThmForm
    {
        /// <summary>
        /// The sensor being edited, set only by LoadSensor; cmdOK_Click dereferences it, so OK must
        /// never be reachable before LoadSensor has run.
        /// </summary>
        private VesselPointSensor _item;
        private ThmHtmlLabel thmHtmlLabel1, thmHtmlLabel2, thmHtmlLabel3;
        private ThmComboBox cmbSensorType;
        private ThmTextBox txtDeltaX, txtDeltaY;
        private ThmButtonStandard cmdOK, cmdAnnulla;

        public FormVesselSensor()
        {
            ClientSize = new Size(330, 150);
            StartPosition = FormStartPosition.CenterParent;
            // Label rows at y 12, 42 and 72 sit 2 px below the input controls at 10, 40 and 70, so
            // each caption lines up with its field.
            thmHtmlLabel1 = NewLabel(12);
            thmHtmlLabel2 = NewLabel(42);
            thmHtmlLabel3 = NewLabel(72);
            cmbSensorType = new ThmComboBox();
            cmbSensorType.DropDownStyle = ComboBoxStyle.DropDownList;
            // SelectedItem matches item.SensorType against these strings, so a stored type outside
            // this list leaves no entry selected, and OK then refuses to close.
            cmbSensorType.Items.AddRange(new object[] { "Gps", "Single Beam" });
            cmbSensorType.Location = new Point(150, 10);
            cmbSensorType.Size = new Size(170, 22);
            Controls.Add(cmbSensorType);
            txtDeltaX = new ThmTextBox();
            txtDeltaX.Location = new Point(150, 40);
            txtDeltaX.Size = new Size(170, 22);
            Controls.Add(txtDeltaX);
            txtDeltaY = new ThmTextBox();
            txtDeltaY.Location = new Point(150, 70);
            txtDeltaY.Size = new Size(170, 22);
            Controls.Add(txtDeltaY);
            cmdOK = new ThmButtonStandard();
            cmdOK.Kind = eButtonStandard.Ok;
            cmdOK.Location = new Point(9, 108);
            cmdOK.Size = new Size(120, 32);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Controls.Add(cmdOK);
            cmdAnnulla = new ThmButtonStandard();
            cmdAnnulla.Kind = eButtonStandard.Cancel;
            cmdAnnulla.Location = new Point(135, 108);
            cmdAnnulla.Size = new Size(120, 32);
            // No Click handler is attached here: closing through DialogResult.Cancel never touches
            // _item.
            cmdAnnulla.DialogResult = DialogResult.Cancel;
            Controls.Add(cmdAnnulla);

            Text = LanguageStrings.FormVesselSensor_Text;
            TextHtml = LanguageStrings.FormVesselSensor_Text;
            thmHtmlLabel1.Text = LanguageStrings.FormVesselSensor_thmHtmlLabel1;
            thmHtmlLabel2.Text = LanguageStrings.FormVesselSensor_thmHtmlLabel2;
            thmHtmlLabel3.Text = LanguageStrings.FormVesselSensor_thmHtmlLabel3;
            cmdOK.Text = LanguageStrings.cmdOK_Text;
            cmdAnnulla.Text = LanguageStrings.cmdAnnulla_Text;
        }

        /// <summary>
        /// Creates a caption in the left column: x 9, width 135, ending before the input column
        /// that starts at x 150.
        /// </summary>
        private ThmHtmlLabel NewLabel(int y)
        {
            ThmHtmlLabel l = new ThmHtmlLabel();
            l.BackColor = Color.Transparent;
            l.Location = new Point(9, y);
            l.Size = new Size(135, 22);
            Controls.Add(l);
            return l;
        }

        public void LoadSensor(VesselPointSensor item)
        {
            _item = item;
            cmbSensorType.SelectedItem = item.SensorType;
            // ToString and the later TryParse both use the current culture, so the offsets
            // round-trip only while that culture stays the same.
            txtDeltaX.Text = item.DeltaX.ToString();
            txtDeltaY.Text = item.DeltaY.ToString();
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            double dx, dy;
            // All three checks run before any assignment, so invalid input leaves _item completely
            // unchanged and the dialog stays open with no message.
            if (cmbSensorType.SelectedItem == null || !double.TryParse(txtDeltaX.Text, out dx) || !double.TryParse(txtDeltaY.Text, out dy))
                return;
            _item.SensorType = (string)cmbSensorType.SelectedItem;
            _item.DeltaX = dx;
            _item.DeltaY = dy;
            DialogResult = DialogResult.OK;
            Close();
        }
    }
}
