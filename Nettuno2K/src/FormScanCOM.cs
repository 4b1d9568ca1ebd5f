/*
 * Shows the progress of the serial sensor scan and lets the user read raw lines from one chosen
 * COM port by hand. The constructor subscribes to the Devices detection events. Their handlers
 * post UI updates with BeginInvoke to change the status label, the buttons and the device list,
 * and Dispose removes the same handlers. StartScan either asks Main to start detection or, when
 * one is already running, replays the started state and lists the known serial devices. The manual
 * tab keeps one GenericLineInterpreter across clicks, starts it on each newly opened SerialDevice
 * and appends every received line to the text box.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.GPS.IO;
using it.Soldevia.FX.GPS;
using Nettuno2KBLL;

namespace Nettuno2K
{
    public partial class FormScanCOM : ThmForm
    {
        public FormScanCOM()
        {
            InitializeComponent();

            // Dispose detaches these same six handlers, so any handler added here needs a matching
            // removal there.
            Devices.DeviceDetectionAttempted += Devices_DeviceDetectionAttempted;
            Devices.DeviceDetectionAttemptFailed += Devices_DeviceDetectionAttemptFailed;
            Devices.DeviceDetectionStarted += Devices_DeviceDetectionStarted;
            Devices.DeviceDetectionCompleted += Devices_DeviceDetectionCompleted;
            Devices.DeviceDetectionCanceled += Devices_DeviceDetectionCanceled;
            Devices.DeviceDetected += Devices_DeviceDetected;

            LoadSerialDevice();
        }

        private void LoadSerialDevice()
        {
            var srls = new List<String>();

            foreach (var d in Devices.SerialDevices)
            {
                // Devices whose Port is just ":" are skipped. The rest are listed by a name built
                // from PortNumber; for example, PortNumber 3 gives "COM3".
                if (d.Port == ":")
                    continue;

                srls.Add("COM" + d.PortNumber);
            }

            // These "COMn" strings are what btnOpenCOM_Click later passes to the SerialDevice
            // constructor.
            cmbCOM.DataSource = srls;

            var baud = new List<int>();
            baud.AddRange(new int[] { 4800, 9600, 19200, 38400, 57600, 115200 });
            cmbBaudRate.DataSource = baud;
        }

        private void Devices_DeviceDetectionCanceled(object sender, EventArgs e)
        {
            // Each detection handler changes controls only inside a delegate posted with
            // BeginInvoke, never directly from the raising thread.
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "Scansione interrotta.";
                btnStop.Enabled = false;
                btnOpenCOM.Enabled = true;
            });
        }

        private void Devices_DeviceDetected(object sender, DeviceEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                dlvCOM.Refresh();
            });
        }

        private void Devices_DeviceDetectionCompleted(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "Scansione finita.";
                btnOpenCOM.Enabled = true;
                btnStop.Enabled = false;
            });
        }

        private void Devices_DeviceDetectionStarted(object sender, EventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                lblStatus.Text = "Scansione in corso...";
                // The list is emptied at the start of a scan, and btnOpenCOM stays disabled until
                // the scan completes or is cancelled, matching the IsDetectionInProgress guard in
                // btnOpenCOM_Click.
                dlvCOM.ClearObjects();
                btnOpenCOM.Enabled = false;
                btnStop.Enabled = true;
            });
        }

        private void Devices_DeviceDetectionAttemptFailed(object sender, DeviceDetectionExceptionEventArgs e)
        {

        }

        private void Devices_DeviceDetectionAttempted(object sender, DeviceEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // A device already in the list, compared by reference, is not added twice; the
                // return leaves only the posted delegate.
                foreach (Device Dev in dlvCOM.Objects)
                {
                    if (Object.ReferenceEquals(Dev, e.Device))
                        return;
                }

                dlvCOM.AddObject(e.Device);
                dlvCOM.Refresh();
            });
        }

        /// <summary>
        /// Si prova ad inizaiare la ricerca del sensore.
        /// </summary>
        public void StartScan()
        {
            // If detection is already running, no new one starts. The started handler is called
            // directly, and its null arguments are unused. Its BeginInvoke delegate is queued
            // first, so ClearObjects runs before the delegate below adds every known serial
            // device.
            if (!Main.SensorDetectionInProgress)
            {
                Main.StartSensorDetection();
            }
            else
            {
                Devices_DeviceDetectionStarted(null, null);

                BeginInvoke((MethodInvoker)delegate
                {
                    foreach (var item in Devices.SerialDevices)
                    {
                        dlvCOM.AddObject(item);
                    }
                });
            }
        }

        /// <summary>
        /// Si interrompe la ricerca della Porta COM.
        /// </summary>
        private void btnStop_Click(object sender, EventArgs e)
        {
            Devices.CancelDetection(true);
        }

        /// <summary>
        /// Created on the first successful open and then reused, so StringLineReceived is
        /// subscribed only once.
        /// </summary>
        GenericLineInterpreter _LineInterpreter;

        private void btnOpenCOM_Click(object sender, EventArgs e)
        {
            if (Devices.IsDetectionInProgress)
                return;

            if (cmbBaudRate.SelectedItem == null)
                return;

            if (cmbCOM.SelectedItem == null)
                return;

            // The previous port is closed before the new one opens, so the same port can be
            // opened again.
            if (_LineInterpreter != null && _LineInterpreter.Device != null &&
                _LineInterpreter.Device.IsOpen)
                _LineInterpreter.Device.Close();

            // SelectedItem comes from the int baud list, so the cast holds; the port name is the
            // selected "COMn" string.
            var Serial = new SerialDevice(cmbCOM.SelectedItem.ToString(), (int)cmbBaudRate.SelectedItem);

            // If Open fails, the exception is shown and no port is read.
            try
            {
                Serial.Open();
            }
            catch (Exception ex)
            {
                ThmMessageBox.Show(ex.ToString());
                return;
            }

            // Built once, with automatic reconnection turned off; if construction fails, the
            // opened Serial is not started.
            if (_LineInterpreter == null)
            {
                try
                {
                    _LineInterpreter = new GenericLineInterpreter();
                    _LineInterpreter.AllowAutomaticReconnection = false;
                }
                catch (Exception ex)
                {
                    ThmMessageBox.Show(ex.ToString());
                    return;
                }
                _LineInterpreter.StringLineReceived += _LineInterpreter_StringLineReceived;
            }


            // The previous output is cleared before each new session.
            txtCOMLine.Text = "";

            // btnCloseCOM_Click and FormScanCOM_FormClosing later reach the port through
            // _LineInterpreter.Device.
            _LineInterpreter.Start(Serial);
        }

        private void _LineInterpreter_StringLineReceived(object sender, StringEventArgs e)
        {
            BeginInvoke((MethodInvoker)delegate
            {
                // Each line is prefixed with a newline, so after clearing, the box begins with an
                // empty line.
                txtCOMLine.AppendText("\n" + e.Value);
            });
        }

        private void btnCloseCOM_Click(object sender, EventArgs e)
        {
            // Only the port is closed; the interpreter and its handler are kept for the next open.
            if (_LineInterpreter != null && 
                _LineInterpreter.Device != null && 
                _LineInterpreter.Device.IsOpen)
                _LineInterpreter.Device.Close();
        }

        private void FormScanCOM_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Closes the manual-test port when the form closes; a running scan is not cancelled
            // here.
            if (_LineInterpreter != null && 
                _LineInterpreter.Device != null && 
                _LineInterpreter.Device.IsOpen)
                _LineInterpreter.Device.Close();
        }

        // Dispose() calls this method
        protected override void Dispose(bool disposing)
        {
            // The Devices handlers below are detached whether disposing is true or false.
            if (disposing && components != null)
            {
                components.Dispose();
            }

            Devices.DeviceDetectionAttempted -= Devices_DeviceDetectionAttempted;
            Devices.DeviceDetectionAttemptFailed -= Devices_DeviceDetectionAttemptFailed;
            Devices.DeviceDetectionStarted -= Devices_DeviceDetectionStarted;
            Devices.DeviceDetectionCompleted -= Devices_DeviceDetectionCompleted;
            Devices.DeviceDetectionCanceled -= Devices_DeviceDetectionCanceled;
            Devices.DeviceDetected -= Devices_DeviceDetected;

            base.Dispose(disposing);
        }
    }
}
