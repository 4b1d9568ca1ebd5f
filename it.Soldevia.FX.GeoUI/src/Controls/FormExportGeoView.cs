/*
 * Shows a dialog that saves the map of a GeoView as a JPEG, TIFF or PNG image, with an optional
 * world file beside it. The constructor fills the size boxes from the view. The browse button
 * fills the path box, and the size checkbox either locks the boxes to the view's size or unlocks
 * them. The OK handler validates the path, extension and size, then calls WriteImage. It then
 * passes the ScreenDevice that WriteImage returns to WriteFileWorld, because the georeference
 * comes from that device's MBR.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.GeoUI.Controls {

    /// <summary>
    /// Classe derivata da ThmForm per la gestione dell'Export della finestra dei layer
    /// </summary>
    public class FormExportGeoView : Windows.Forms.ThmForm {

        #region <Private members>

        /// <summary>
        /// Source view: it supplies the size, back colour, displayed MBR, scale, centre, map and
        /// active device for the export.
        /// </summary>
        private GeoView _geoview;

        private SaveFileDialog saveFileDialog1;
        private Windows.Forms.ThmButtonStandard cmdOK;
        private Windows.Forms.ThmButtonStandard cmdAnnulla;
        private Windows.Forms.ThmCheckBox chkFileWorld;
        private Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private Windows.Forms.ThmGroupPanel thmGroupPanel2;
        private Windows.Forms.ThmTextBox txtFile;
        private Windows.Forms.ThmButtonStandard thmButtonStandard1;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private Windows.Forms.ThmCheckBox chkGeoviewSize;
        private Windows.Forms.ThmTextBox txtWidth;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private Windows.Forms.ThmTextBox txtHeight;
        private System.ComponentModel.IContainer components = null;

        #endregion

        #region <Constructors>

        /// <summary>
        /// Costruttore della classe
        /// </summary>
        /// <param name="geoview">Oggetto Geoview da esportare</param>
        public FormExportGeoView(GeoView geoview) {
            InitializeComponent();
            _geoview = geoview;
            // Runs after InitializeComponent because it writes into txtHeight and txtWidth, which
            // exist only from then on.
            UpdateGeoviewSize();
        }

        /// <summary>
        /// Metodo per aggiornare le proprietà altezza e larghezza a seconda delle dimensioni della mappa
        /// </summary>
        private void UpdateGeoviewSize() {
            txtHeight.Text = _geoview.Height.ToString();
            txtWidth.Text = _geoview.Width.ToString();
        }

        #endregion

        #region <Event Handlers>

        /// <summary>
        /// Pulsante di creazione del percorso del file
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void thmButtonStandard1_Click(object sender, EventArgs e) {
            // Cancelling the dialog leaves any previous path in txtFile untouched.
            if(saveFileDialog1.ShowDialog() != DialogResult.OK) return;
            txtFile.Text = saveFileDialog1.FileName;
        }


        /// <summary>
        /// Checking the box reloads the view's current size and locks both boxes; unchecking
        /// unlocks them but keeps whatever values they hold.
        /// </summary>
        private void chkGeoviewSize_CheckedChanged(object sender, EventArgs e) {
            if(chkGeoviewSize.Checked) {
                UpdateGeoviewSize();
                txtHeight.Enabled = false;
                txtWidth.Enabled = false;
            } else {
                txtHeight.Enabled = true;
                txtWidth.Enabled = true;
            }
        }

        #endregion

        /// <summary>
        /// Pulsante di uscita
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdAnnulla_Click(object sender, EventArgs e) {
            // A modal caller reads DialogResult, so Cancel is set before closing; a modeless form
            // is simply closed.
            if(Modal) {
                DialogResult = DialogResult.Cancel;
                Close();
            } else {
                Close();
            }
        }

        /// <summary>
        /// Pulsante di conferma cambiamenti e chiusura finestra
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void cmdOK_Click(object sender, EventArgs e) {
            //Controlli di base
            if(string.IsNullOrEmpty(txtFile.Text)) return;
            // Empty size boxes make OK do nothing, with no message.
            if(string.IsNullOrEmpty(txtWidth.Text)) return;
            if(string.IsNullOrEmpty(txtHeight.Text)) return;
            if(!IsValidFilePath(txtFile.Text)) {
                Windows.Forms.ThmMessageBox.Show("Percorso del File non Valido", "Errore", MessageBoxButtons.OK);
                return;
            }

            // With no extension, ".jpg" is appended to the box and the FileInfo is rebuilt, e.g.
            // "C:\maps\out" becomes "C:\maps\out.jpg".
            System.IO.FileInfo fp = GetValidFileName(txtFile.Text);
            if(fp != null && string.IsNullOrEmpty(fp.Extension)) {
                txtFile.Text += ".jpg";
                fp = GetValidFileName(txtFile.Text);
            }
            if(fp == null) {
                Windows.Forms.ThmMessageBox.Show("Percorso del File non Valido", "Errore", MessageBoxButtons.OK);
                return;
            }

            // The extension must match one of the three entries, dot included.
            string ext = ".JPG,.TIF,.PNG";
            if(Array.IndexOf(ext.Split(','), fp.Extension.ToUpper()) < 0) {
                Windows.Forms.ThmMessageBox.Show("Formato del File non Valido", "Errore", MessageBoxButtons.OK);
                return;
            }

            // Dots are removed and the sign is dropped: "1.024" gives 1024, "-800" gives 800; a
            // zero width or height returns silently below.
            int width = Math.Abs(int.Parse(txtWidth.Text.Replace(".", "")));
            int height = Math.Abs(int.Parse(txtHeight.Text.Replace(".", "")));
            if(width == 0) return;
            if(height == 0) return;

            //Scrittura Immagine
            Cursor.Current = Cursors.WaitCursor;

            // The image is written first because WriteFileWorld reads the MBR of the device that
            // drew it.
            Device.ScreenDevice device = WriteImage(fp);
            if(chkFileWorld.Checked) WriteFileWorld(fp, device);

            Cursor.Current = Cursors.Default;
            // Same closing rule as cmdAnnulla_Click, with OK as the result.
            if(Modal) {
                DialogResult = DialogResult.OK;
                Close();
            } else {
                Close();
            }
        }

        /// <summary>
        /// Modulo per la scrittura del file dell'immagine richiesta.
        /// </summary>
        /// <param name="fi">File dell'immagine da produrre</param>
        /// <returns>Dispositivo utilizzato per disegnare l'immagine</returns>
        private Device.ScreenDevice WriteImage(System.IO.FileInfo fi) {
            Device.ScreenDevice device;

            // With custom sizes, a new device of that size is given the view's MBR, scale and
            // centre and redraws the map. With the view's size kept, the view's active device
            // buffer is saved as it stands, without redrawing.
            if(!chkGeoviewSize.Checked) {
                // Dots are stripped as in cmdOK_Click.
                int width = Math.Abs(int.Parse(txtWidth.Text.Replace(".", "")));
                int height = Math.Abs(int.Parse(txtHeight.Text.Replace(".", "")));

                device = new Device.ScreenDevice(width, height, _geoview.BackColor);
                device.MBR = _geoview.DisplayMBR;
                device.CurrentScale = _geoview.DisplayScale;
                device.Center = _geoview.DisplayCenter;
                device.DrawMap(_geoview.Map);
            } else {
                device = _geoview.ActiveDevice;
            }

            string ext = fi.Extension.ToUpper();
            // Only .JPG, .TIF and .PNG reach here, so anything other than the first two is PNG.
            device.Buffer.Save(fi.FullName, ext == ".JPG" ? System.Drawing.Imaging.ImageFormat.Jpeg : ext == ".TIF" ? System.Drawing.Imaging.ImageFormat.Tiff : System.Drawing.Imaging.ImageFormat.Png);

            return device;
        }

        /// <summary>
        /// Scrittura del file di orientamento dell'immagine.
        /// </summary>
        /// 
        /// <param name="fi">File dell'immagine da salvare</param>
        private void WriteFileWorld(System.IO.FileInfo fi, Device.ScreenDevice device) {

            // Builds the world-file name by keeping the image name minus its last two characters,
            // then the extension's first and last letters plus "w": "map.jpg" gives "map.jgw",
            // "map.png" gives "map.pgw", "map.tif" gives "map.tfw". cmdOK_Click lets through only
            // these four-character extensions, which Substring(3, 1) needs.
            string filewname = fi.DirectoryName + "\\" + fi.Name.Substring(0, fi.Name.Length - 2) + fi.Extension.Substring(3, 1) + "w";
            // StreamWriter(string) overwrites a world file that already exists.
            System.IO.StreamWriter sw = new System.IO.StreamWriter(filewname);
            int width = Math.Abs(int.Parse(txtWidth.Text.Replace(".", "")));
            // Pixel size is the MBR's X extent over the width in txtWidth, e.g. MinX 1000, MaxX
            // 3000, width 500 gives 4.
            double ps = (device.MBR.MaxX - device.MBR.MinX) / width;
            sw.WriteLine(ps.ToString(System.Globalization.CultureInfo.InvariantCulture));
            // The two rotation terms are zero: the image is north-up with no skew.
            sw.WriteLine("0");
            sw.WriteLine("0");
            // Y pixel size is negated because image rows go down as Y decreases; the example gives
            // -4.
            sw.WriteLine((ps * -1).ToString(System.Globalization.CultureInfo.InvariantCulture));

	        // The last two lines are MinX and MaxY, the top-left corner of the MBR.
	        sw.WriteLine(device.MBR.MinX.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sw.WriteLine(device.MBR.MaxY.ToString(System.Globalization.CultureInfo.InvariantCulture));
            sw.Close();
        }

        /// <summary>
        /// Metodo di verifica della validità del percorso in esame
        /// </summary>
        /// 
        /// <param name="path">Percorso</param>
        /// <returns>vero/falso</returns>
        private bool IsValidFilePath(string path) {
            // Accepts a drive-letter or backslash-rooted path whose segments contain none of the
            // characters / : * ? < > " |; where paths are rooted at '/', such a path.
            string strTheseAreInvalidFileNameChars = @"^(([a-zA-Z]\:)|(\\))(\\{1}|((\\{1})[^\\]([^/:*?<>""|]*))+)$";
            // Matches "C:\maps\a.jpg" or "\\server\share\a.jpg"; a relative "maps\a.jpg" fails
            // because the path must start with a drive letter or a backslash.
            System.Text.RegularExpressions.Regex regex = new System.Text.RegularExpressions.Regex(strTheseAreInvalidFileNameChars, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Compiled);

            return regex.IsMatch(path) || (System.IO.Path.DirectorySeparatorChar == '/' && path.StartsWith("/"));
        }

        /// <summary>
        /// Metodo per la riceversione del file a partire dal nome e dal percorso del file
        /// </summary>
        /// 
        /// <param name="filename">Percorso e nome del file</param>
        /// <returns>Oggetto per la gestione del file</returns>
        private System.IO.FileInfo GetValidFileName(string filename) {
            // Returns null when the FileInfo constructor throws one of the three caught exceptions
            // for a malformed, too long or unsupported path; cmdOK_Click reports null as an
            // invalid path.
            bool result = false;
            System.IO.FileInfo fi = null;
            try {
                fi = new System.IO.FileInfo(filename);
                result = true;
            } catch(ArgumentException) { } catch(System.IO.PathTooLongException) { } catch(NotSupportedException) { }

            if(!result) fi = null;
            return fi;
        }
 
        /// <summary>
        /// Shared by txtWidth and txtHeight, as InitializeComponent wires both. It caps either
        /// value at 12000 after the same dot stripping, so "15.000" becomes "12000"; an empty box
        /// is left as it is.
        /// </summary>
        private void txtWidth_Validated(object sender, EventArgs e) {
            Windows.Forms.ThmTextBox tb = sender as Windows.Forms.ThmTextBox;
            if(string.IsNullOrEmpty(tb.Text)) return;
            int w = Math.Abs(int.Parse(tb.Text.Replace(".", "")));
            if(w > 12000) tb.Text = "12000";
        }

        /// <summary>
        /// Disposes the designer's component container only on an explicit dispose, then lets the
        /// base form release its own resources.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if(disposing && components != null) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. chkGeoviewSize starts checked and both size boxes start disabled,
        /// matching what chkGeoviewSize_CheckedChanged sets for the checked state. chkFileWorld
        /// also starts checked, so a world file is written by default. The save dialog's filter
        /// offers only the three formats that cmdOK_Click accepts.
        /// </summary>
        private void InitializeComponent() {
            this.saveFileDialog1 = new SaveFileDialog();
            this.cmdOK = new Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new Windows.Forms.ThmButtonStandard();
            this.chkFileWorld = new Windows.Forms.ThmCheckBox();
            this.thmGroupPanel1 = new Windows.Forms.ThmGroupPanel();
            this.txtFile = new Windows.Forms.ThmTextBox();
            this.thmButtonStandard1 = new Windows.Forms.ThmButtonStandard();
            this.thmGroupPanel2 = new Windows.Forms.ThmGroupPanel();
            this.txtWidth = new Windows.Forms.ThmTextBox();
            this.thmHtmlLabel2 = new Windows.Forms.ThmHtmlLabel();
            this.txtHeight = new Windows.Forms.ThmTextBox();
            this.thmHtmlLabel1 = new Windows.Forms.ThmHtmlLabel();
            this.chkGeoviewSize = new Windows.Forms.ThmCheckBox();
            this.thmGroupPanel1.SuspendLayout();
            this.thmGroupPanel2.SuspendLayout();
            this.SuspendLayout();
            // 
            // saveFileDialog1
            // 
            this.saveFileDialog1.Filter = "File JPEG|*.jpg|File PNG|*.png|File TIFF|*.tif";
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdOK.BackColor = Color.Transparent;
            this.cmdOK.ForeColor = SystemColors.ControlText;
            this.cmdOK.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = Windows.Forms.eButtonStandard.Ok;
            this.cmdOK.KindSize = Windows.Forms.eButtonStandardSize.Size16;
            this.cmdOK.Location = new Point(7, 204);
            this.cmdOK.Margin = new Padding(3, 3, 8, 3);
            this.cmdOK.MaximumSize = new Size(167, 40);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new Size(120, 32);
            this.cmdOK.TabIndex = 1;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            this.cmdAnnulla.BackColor = Color.Transparent;
            this.cmdAnnulla.ForeColor = SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = Windows.Forms.eButtonStandard.Cancel;
            this.cmdAnnulla.KindSize = Windows.Forms.eButtonStandardSize.Size16;
            this.cmdAnnulla.Location = new Point(143, 204);
            this.cmdAnnulla.Margin = new Padding(8, 3, 3, 3);
            this.cmdAnnulla.MaximumSize = new Size(167, 40);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new Size(120, 32);
            this.cmdAnnulla.TabIndex = 2;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new EventHandler(this.cmdAnnulla_Click);
            // 
            // chkFileWorld
            // 
            this.chkFileWorld.BackColor = Color.Transparent;
            this.chkFileWorld.CheckAlign = ContentAlignment.MiddleLeft;
            this.chkFileWorld.Checked = true;
            this.chkFileWorld.ForeColor = SystemColors.ControlText;
            this.chkFileWorld.Location = new Point(13, 34);
            this.chkFileWorld.Name = "chkFileWorld";
            this.chkFileWorld.Size = new Size(215, 20);
            this.chkFileWorld.TabIndex = 6;
            this.chkFileWorld.Text = "Salva File delle coordinate";
            this.chkFileWorld.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.txtFile);
            this.thmGroupPanel1.Controls.Add(this.thmButtonStandard1);
            this.thmGroupPanel1.ForeColor = Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new Point(7, 7);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new Size(420, 61);
            this.thmGroupPanel1.TabIndex = 8;
            this.thmGroupPanel1.Text = "File da salvare";
            // 
            // txtFile
            // 
            this.txtFile.BackColor = Color.Transparent;
            this.txtFile.ForeColor = Color.Black;
            this.txtFile.Location = new Point(47, 32);
            this.txtFile.Name = "txtFile";
            this.txtFile.PasswordChar = '\0';
            this.txtFile.Size = new Size(367, 20);
            this.txtFile.TabIndex = 9;
            this.txtFile.TabStop = false;
            this.txtFile.UseAutomaticValidator = true;
            // 
            // thmButtonStandard1
            // 
            this.thmButtonStandard1.BackColor = Color.Transparent;
            this.thmButtonStandard1.ForeColor = SystemColors.ControlText;
            this.thmButtonStandard1.ImageAlign = ContentAlignment.MiddleCenter;
            this.thmButtonStandard1.Kind = Windows.Forms.eButtonStandard.Browse;
            this.thmButtonStandard1.KindSize = Windows.Forms.eButtonStandardSize.Size16;
            this.thmButtonStandard1.Location = new Point(5, 32);
            this.thmButtonStandard1.Name = "thmButtonStandard1";
            this.thmButtonStandard1.Size = new Size(36, 20);
            this.thmButtonStandard1.TabIndex = 8;
            this.thmButtonStandard1.UseVisualStyleBackColor = true;
            this.thmButtonStandard1.Click += new EventHandler(this.thmButtonStandard1_Click);
            // 
            // thmGroupPanel2
            // 
            this.thmGroupPanel2.BackColor = Color.Transparent;
            this.thmGroupPanel2.Controls.Add(this.txtWidth);
            this.thmGroupPanel2.Controls.Add(this.thmHtmlLabel2);
            this.thmGroupPanel2.Controls.Add(this.txtHeight);
            this.thmGroupPanel2.Controls.Add(this.thmHtmlLabel1);
            this.thmGroupPanel2.Controls.Add(this.chkGeoviewSize);
            this.thmGroupPanel2.Controls.Add(this.chkFileWorld);
            this.thmGroupPanel2.ForeColor = Color.Black;
            this.thmGroupPanel2.Image = null;
            this.thmGroupPanel2.Location = new Point(7, 74);
            this.thmGroupPanel2.Name = "thmGroupPanel2";
            this.thmGroupPanel2.Padding = new Padding(3);
            this.thmGroupPanel2.ShowButton = false;
            this.thmGroupPanel2.Size = new Size(420, 121);
            this.thmGroupPanel2.TabIndex = 9;
            this.thmGroupPanel2.Text = "Opzioni di salvataggio";
            // 
            // txtWidth
            // 
            this.txtWidth.BackColor = Color.Transparent;
            this.txtWidth.Enabled = false;
            this.txtWidth.ForeColor = Color.Black;
            this.txtWidth.Location = new Point(324, 90);
            this.txtWidth.Name = "txtWidth";
            this.txtWidth.PasswordChar = '\0';
            this.txtWidth.Size = new Size(91, 20);
            this.txtWidth.TabIndex = 11;
            this.txtWidth.TabStop = false;
            this.txtWidth.TextAlign = HorizontalAlignment.Right;
            this.txtWidth.UseAutomaticValidator = false;
            this.txtWidth.UseFormatString = false;
            this.txtWidth.ValidatorType = Windows.Forms.eValidatorType.Integer;
            this.txtWidth.Validated += new EventHandler(this.txtWidth_Validated);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = Color.Transparent;
            this.thmHtmlLabel2.Location = new Point(215, 90);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new Size(117, 20);
            this.thmHtmlLabel2.TabIndex = 10;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Larghezza pixel:";
            // 
            // txtHeight
            // 
            this.txtHeight.BackColor = Color.Transparent;
            this.txtHeight.Enabled = false;
            this.txtHeight.ForeColor = Color.Black;
            this.txtHeight.Location = new Point(110, 90);
            this.txtHeight.Name = "txtHeight";
            this.txtHeight.PasswordChar = '\0';
            this.txtHeight.Size = new Size(91, 20);
            this.txtHeight.TabIndex = 9;
            this.txtHeight.TabStop = false;
            this.txtHeight.TextAlign = HorizontalAlignment.Right;
            this.txtHeight.UseAutomaticValidator = false;
            this.txtHeight.UseFormatString = false;
            this.txtHeight.ValidatorType = Windows.Forms.eValidatorType.Integer;
            this.txtHeight.Validated += new EventHandler(this.txtWidth_Validated);
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = Color.Transparent;
            this.thmHtmlLabel1.Location = new Point(6, 90);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new Size(107, 20);
            this.thmHtmlLabel1.TabIndex = 8;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Altezza pixel:";
            // 
            // chkGeoviewSize
            // 
            this.chkGeoviewSize.BackColor = Color.Transparent;
            this.chkGeoviewSize.CheckAlign = ContentAlignment.MiddleLeft;
            this.chkGeoviewSize.Checked = true;
            this.chkGeoviewSize.ForeColor = SystemColors.ControlText;
            this.chkGeoviewSize.Location = new Point(13, 60);
            this.chkGeoviewSize.Name = "chkGeoviewSize";
            this.chkGeoviewSize.Size = new Size(260, 20);
            this.chkGeoviewSize.TabIndex = 7;
            this.chkGeoviewSize.Text = "Mantieni dimensioni della Vista";
            this.chkGeoviewSize.TextAlign = ContentAlignment.MiddleLeft;
            this.chkGeoviewSize.CheckedChanged += new EventHandler(this.chkGeoviewSize_CheckedChanged);
            // 
            // FormExportGeoView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(433, 242);
            this.Controls.Add(this.cmdOK);
            this.Controls.Add(this.thmGroupPanel2);
            this.Controls.Add(this.cmdAnnulla);
            this.Controls.Add(this.thmGroupPanel1);
            this.FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormExportGeoView";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "Export Vista";
            this.Text = "Export Vista";
            this.TextHtml = "Export Vista";
            this.thmGroupPanel1.ResumeLayout(false);
            this.thmGroupPanel2.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
