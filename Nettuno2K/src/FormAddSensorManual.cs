/*
 * Lets the user pick a serial port and baud rate, watch raw text lines from that port (TEST), and
 * then start a sensor of a chosen type on it (CONNETTI). The constructor fills the sensor-type
 * combo with type descriptions, and fills the port and baud combos. One GenericLineInterpreter is
 * created on the first successful TEST and kept; the test, close, connect and form-closing
 * handlers all close its device when it is open. CONNETTI frees the test port, opens a new
 * SerialDevice, maps the chosen description to a sensor type, passes the device to the matching
 * Main start method and closes the dialog.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GPS.IO;
using it.Soldevia.FX.GPS.Sensors;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL;
using it.Soldevia.FX.Licensing;

namespace Nettuno2K
{
    public class FormAddSensorManual : ThmForm
    {
        #region Private Variables

        /// <summary>
        /// Null until the first TEST opens a port and builds it; its Device is the port under test,
        /// which the other handlers close.
        /// </summary>
        private GenericLineInterpreter _LineInterpreter;
        #endregion Private Variables

        #region Controls

        private BindingSource bindingDAL;
        private RichTextBox txtCOMLine;
        private ThmPanel thmPanel2;
        private ThmHtmlLabel thmHtmlLabel2;
        private ThmComboBox cmbBaudRate;
        private ThmComboBox cmbCOM;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmButtonStandard btnCloseCOM;
        private ThmButtonStandard btnOpenCOM;
        private ThmPanel thmPanel3;
        private ThmButtonStandard btnAddSensor;
        private ThmComboBox cmbSensorType;
        private ThmHtmlLabel thmHtmlLabel3;
        private IContainer components = null;
        #endregion Controls

        public FormAddSensorManual()
        {
            InitializeComponent();

            // The combo holds descriptions only; btnAddSensor_Click maps the chosen text back to
            // its ISensorType.
            foreach (ISensorType lSensorType in SensorManager.SensorTypes)
                cmbSensorType.Items.Add(lSensorType.Description);

            // Runs after InitializeComponent because it sets DataSource on combos that only exist
            // once the designer code has built them.
            LoadSerialDevice();
        }

        private void LoadSerialDevice()
        {
            List<string> ports = new List<string>();
            foreach (SerialDevice dev in Devices.SerialDevices)
            {
                // A device whose Port text is exactly ":" is left out; every other device is
                // listed by number, so PortNumber 3 becomes "COM3".
                if (dev.Port == ":")
                    continue;
                ports.Add("COM" + dev.PortNumber);
            }
            cmbCOM.DataSource = ports;
            
            // The list holds ints, so SelectedItem is a boxed int, which the casts in both click
            // handlers rely on.
            List<int> baudRates = new List<int>();
            baudRates.Add(4800);
            baudRates.Add(9600);
            baudRates.Add(19200);
            baudRates.Add(38400);
            baudRates.Add(57600);
            baudRates.Add(115200);
            cmbBaudRate.DataSource = baudRates;
        }

        #region ========== Events ==========
        private void btnOpenCOM_Click(object sender, EventArgs e)
        {
            // TEST does nothing while device detection runs, or while no port or baud rate is
            // selected.
            if (Devices.IsDetectionInProgress)
                return;
            if (cmbBaudRate.SelectedItem == null)
                return;
            if (cmbCOM.SelectedItem == null)
                return;
            // A new test first closes the device from the previous test, so the same port can be
            // opened again.
            if (_LineInterpreter != null)
                if (_LineInterpreter.Device != null)
                    if (_LineInterpreter.Device.IsOpen)
                        _LineInterpreter.Device.Close();
            // The cast holds because cmbBaudRate is bound to a List<int>, so SelectedItem is a
            // boxed int.
            SerialDevice dev = new SerialDevice(cmbCOM.SelectedItem.ToString(), (int)cmbBaudRate.SelectedItem);
            try
            {
                dev.Open();
            }
            catch (Exception ex)
            {
                ThmMessageBox.Show(ex.ToString());
                // If the port fails to open, the interpreter is left untouched and no test starts.
                return;
            }

            // The interpreter is created once and reused for every TEST press, so the line handler
            // is attached only once and lines are not appended twice.
            if (_LineInterpreter == null)
            {
                try
                {
                    GenericLineInterpreter lInterpreter = new GenericLineInterpreter();
                    // Automatic reconnection is turned off on the interpreter before it is stored
                    // and reused.
                    lInterpreter.AllowAutomaticReconnection = false;
                    _LineInterpreter = lInterpreter;
                }
                catch (Exception ex)
                {
                    ThmMessageBox.Show(ex.ToString());
                    return;
                }
                _LineInterpreter.StringLineReceived += _LineInterpreter_StringLineReceived;
            }
            // Clearing before each start leaves only lines from the current test in the box.
            txtCOMLine.Text = "";
            // The opened device goes to the interpreter, which becomes the Device that later
            // handlers close.
            _LineInterpreter.Start(dev);
        }

        void _LineInterpreter_StringLineReceived(object sender, StringEventArgs e)
        {
            // Controls may only be touched from the thread that created them. BeginInvoke queues
            // the append on the UI thread without blocking the caller that raised the event.
            BeginInvoke((MethodInvoker)delegate
            {
                // Each line is prefixed with a newline, so after a clear the box shows an empty
                // first line, then one line per received value.
                txtCOMLine.AppendText("\n" + e.Value);
            });
        }

        private void btnCloseCOM_Click(object sender, EventArgs e)
        {
            // Only the port is closed; the interpreter and its handler stay, so the next TEST
            // reuses them.
            if (_LineInterpreter != null)
                if (_LineInterpreter.Device != null)
                    if (_LineInterpreter.Device.IsOpen)
                        _LineInterpreter.Device.Close();
        }

        /// <summary>
        /// Any test port still open is released when the dialog closes, whether by the user or
        /// after CONNETTI.
        /// </summary>
        private void FormScanCOM_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (_LineInterpreter != null)
                if (_LineInterpreter.Device != null)
                    if (_LineInterpreter.Device.IsOpen)
                        _LineInterpreter.Device.Close();
        }

        private void btnAddSensor_Click(object sender, EventArgs e)
        {
            // Without a type, port or baud rate, nothing happens and the dialog stays open.
            if (cmbSensorType.SelectedItem == null)
                return;
            if (cmbCOM.SelectedItem == null || cmbBaudRate.SelectedItem == null)
                return;
            // The test session may still hold this port. Closing it first lets the sensor device
            // open the same port below.
            if (_LineInterpreter != null)
                if (_LineInterpreter.Device != null)
                    if (_LineInterpreter.Device.IsOpen)
                        _LineInterpreter.Device.Close();

            SerialDevice dev = new SerialDevice(cmbCOM.SelectedItem.ToString(), (int)cmbBaudRate.SelectedItem);
            try
            {
                dev.Open();
            }
            catch (Exception ex)
            {
                ThmMessageBox.Show(ex.ToString());
                // On failure the message is shown and the dialog stays open; any test port was
                // already closed above.
                return;
            }

            ISensorType lSensorType = null;
            // The type is found by its description text, the same text shown in cmbSensorType. The
            // first type with a matching description wins.
            foreach (ISensorType lType in SensorManager.SensorTypes)
            {
                if (cmbSensorType.SelectedItem.ToString().Equals(lType.Description))
                {
                    lSensorType = lType;
                    break;
                }
            }
            // If no description matches, or the type is none of the four below, no start method is
            // called.
            if(lSensorType != null)
            {
                // These checks run in order, so a type matching more than one of them starts only
                // the first.
                if (lSensorType is SensorGPS)
                    Main.StartGPS(dev);
                else if (lSensorType is SensorSingleBeam)
                    Main.StartSingleBeam(dev);
                else if (lSensorType is SensorGyro )
                    Main.StartGyro(dev);
                else if (lSensorType is SensorDualBeam)
                    Main.StartDualBeam(dev);
            }

            // Closing raises FormClosing, which checks the test device again; it was already
            // closed above when it was open.
            Close();
        }
        #endregion

        #region Windows Form Designer generated code

        protected override void Dispose(bool disposing)
        {
            // Designer components, including bindingDAL, are disposed only on an explicit dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires TEST to btnOpenCOM_Click, the close button to
        /// btnCloseCOM_Click, CONNETTI to btnAddSensor_Click and FormClosing to
        /// FormScanCOM_FormClosing; cmbSensorType's SelectedItem is also bound to a SensorType
        /// member of bindingDAL, whose data source is the Device type.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.thmPanel3 = new ThmPanel();
            this.txtCOMLine = new RichTextBox();
            this.thmPanel2 = new ThmPanel();
            this.thmHtmlLabel3 = new ThmHtmlLabel();
            this.cmbSensorType = new ThmComboBox();
            this.bindingDAL = new BindingSource(this.components);
            this.btnCloseCOM = new ThmButtonStandard();
            this.btnAddSensor = new ThmButtonStandard();
            this.btnOpenCOM = new ThmButtonStandard();
            this.thmHtmlLabel2 = new ThmHtmlLabel();
            this.cmbBaudRate = new ThmComboBox();
            this.cmbCOM = new ThmComboBox();
            this.thmHtmlLabel1 = new ThmHtmlLabel();
            this.thmPanel3.SuspendLayout();
            this.thmPanel2.SuspendLayout();
            ((ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // thmPanel3
            // 
            this.thmPanel3.BackColor = Color.Transparent;
            this.thmPanel3.Controls.Add(this.txtCOMLine);
            this.thmPanel3.Location = new Point(12, 149);
            this.thmPanel3.Name = "thmPanel3";
            this.thmPanel3.Padding = new Padding(3);
            this.thmPanel3.Size = new Size(527, 278);
            this.thmPanel3.TabIndex = 4;
            // 
            // txtCOMLine
            // 
            this.txtCOMLine.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.txtCOMLine.BorderStyle = BorderStyle.None;
            this.txtCOMLine.Location = new Point(6, 6);
            this.txtCOMLine.Name = "txtCOMLine";
            this.txtCOMLine.Size = new Size(515, 266);
            this.txtCOMLine.TabIndex = 3;
            this.txtCOMLine.Text = "";
            // 
            // thmPanel2
            // 
            this.thmPanel2.BackColor = Color.Transparent;
            this.thmPanel2.Controls.Add(this.thmHtmlLabel3);
            this.thmPanel2.Controls.Add(this.cmbSensorType);
            this.thmPanel2.Controls.Add(this.btnCloseCOM);
            this.thmPanel2.Controls.Add(this.btnAddSensor);
            this.thmPanel2.Controls.Add(this.btnOpenCOM);
            this.thmPanel2.Controls.Add(this.thmHtmlLabel2);
            this.thmPanel2.Controls.Add(this.cmbBaudRate);
            this.thmPanel2.Controls.Add(this.cmbCOM);
            this.thmPanel2.Controls.Add(this.thmHtmlLabel1);
            this.thmPanel2.Location = new Point(12, 12);
            this.thmPanel2.Name = "thmPanel2";
            this.thmPanel2.Padding = new Padding(3);
            this.thmPanel2.Size = new Size(527, 131);
            this.thmPanel2.TabIndex = 2;
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = Color.Transparent;
            this.thmHtmlLabel3.Location = new Point(59, 72);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.Size = new Size(244, 20);
            this.thmHtmlLabel3.TabIndex = 14;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "Tipo di Sensore";
            // 
            // cmbSensorType
            // 
            this.cmbSensorType.DataBindings.Add(new Binding("SelectedItem", this.bindingDAL, "SensorType", true));
            this.cmbSensorType.DropDownWidth = 244;
            this.cmbSensorType.FontSize = 10F;
            this.cmbSensorType.ItemHeight = 17;
            this.cmbSensorType.Location = new Point(59, 98);
            this.cmbSensorType.Name = "cmbSensorType";
            this.cmbSensorType.ShowAddButton = false;
            this.cmbSensorType.Size = new Size(244, 18);
            this.cmbSensorType.TabIndex = 13;
            this.cmbSensorType.UseDefaultHeight = true;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Device);
            // 
            // btnCloseCOM
            // 
            this.btnCloseCOM.BackColor = Color.Transparent;
            this.btnCloseCOM.ForeColor = SystemColors.ControlText;
            this.btnCloseCOM.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnCloseCOM.Kind = eButtonStandard.Close;
            this.btnCloseCOM.KindSize = eButtonStandardSize.Size16;
            this.btnCloseCOM.Location = new Point(412, 22);
            this.btnCloseCOM.Name = "btnCloseCOM";
            this.btnCloseCOM.Size = new Size(32, 33);
            this.btnCloseCOM.TabIndex = 5;
            this.btnCloseCOM.UseVisualStyleBackColor = true;
            this.btnCloseCOM.Click += new EventHandler(this.btnCloseCOM_Click);
            // 
            // btnAddSensor
            // 
            this.btnAddSensor.BackColor = Color.Transparent;
            this.btnAddSensor.ForeColor = SystemColors.ControlText;
            this.btnAddSensor.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnAddSensor.Kind = eButtonStandard.Connect;
            this.btnAddSensor.KindSize = eButtonStandardSize.Size16;
            this.btnAddSensor.Location = new Point(309, 85);
            this.btnAddSensor.Name = "btnAddSensor";
            this.btnAddSensor.Size = new Size(135, 33);
            this.btnAddSensor.TabIndex = 5;
            this.btnAddSensor.Text = "CONNETTI";
            this.btnAddSensor.UseVisualStyleBackColor = true;
            this.btnAddSensor.Click += new EventHandler(this.btnAddSensor_Click);
            // 
            // btnOpenCOM
            // 
            this.btnOpenCOM.BackColor = Color.Transparent;
            this.btnOpenCOM.ForeColor = SystemColors.ControlText;
            this.btnOpenCOM.ImageAlign = ContentAlignment.MiddleCenter;
            this.btnOpenCOM.Kind = eButtonStandard.None;
            this.btnOpenCOM.KindSize = eButtonStandardSize.Size16;
            this.btnOpenCOM.Location = new Point(309, 22);
            this.btnOpenCOM.Name = "btnOpenCOM";
            this.btnOpenCOM.Size = new Size(88, 33);
            this.btnOpenCOM.TabIndex = 4;
            this.btnOpenCOM.Text = "TEST";
            this.btnOpenCOM.UseVisualStyleBackColor = true;
            this.btnOpenCOM.Click += new EventHandler(this.btnOpenCOM_Click);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = Color.Transparent;
            this.thmHtmlLabel2.Location = new Point(59, 40);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new Size(82, 20);
            this.thmHtmlLabel2.TabIndex = 3;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Baud Rate";
            // 
            // cmbBaudRate
            // 
            this.cmbBaudRate.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbBaudRate.DropDownWidth = 110;
            this.cmbBaudRate.FontSize = 10F;
            this.cmbBaudRate.ItemHeight = 17;
            this.cmbBaudRate.Location = new Point(193, 38);
            this.cmbBaudRate.Name = "cmbBaudRate";
            this.cmbBaudRate.ShowAddButton = false;
            this.cmbBaudRate.Size = new Size(110, 18);
            this.cmbBaudRate.TabIndex = 2;
            this.cmbBaudRate.UseDefaultHeight = true;
            // 
            // cmbCOM
            // 
            this.cmbCOM.DropDownStyle = ComboBoxStyle.DropDownList;
            this.cmbCOM.DropDownWidth = 110;
            this.cmbCOM.FontSize = 10F;
            this.cmbCOM.ItemHeight = 17;
            this.cmbCOM.Location = new Point(193, 12);
            this.cmbCOM.Name = "cmbCOM";
            this.cmbCOM.ShowAddButton = false;
            this.cmbCOM.Size = new Size(110, 18);
            this.cmbCOM.TabIndex = 1;
            this.cmbCOM.UseDefaultHeight = true;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = Color.Transparent;
            this.thmHtmlLabel1.Location = new Point(59, 14);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new Size(110, 20);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Porta COM";
            // 
            // FormAddSensorManual
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(555, 436);
            this.Controls.Add(this.thmPanel3);
            this.Controls.Add(this.thmPanel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormAddSensorManual";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "Aggiungi Sensore";
            this.Text = "Aggiungi Sensore";
            this.TextHtml = "Aggiungi Sensore";
            this.FormClosing += new FormClosingEventHandler(this.FormScanCOM_FormClosing);
            this.thmPanel3.ResumeLayout(false);
            this.thmPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
