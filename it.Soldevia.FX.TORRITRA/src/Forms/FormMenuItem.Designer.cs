namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class FormMenuItem
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Pulire le risorse in uso.
        /// </summary>
        /// <param name="disposing">ha valore true se le risorse gestite devono essere eliminate, false in caso contrario.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione Windows Form

        /// <summary>
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.openFilePNG = new System.Windows.Forms.OpenFileDialog();
            this.grpOracle = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.tbDllName = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtTooTip = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.imgIcon = new System.Windows.Forms.PictureBox();
            this.tbFunctionName = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel5 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.tbTitle = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel6 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.tableLayoutPanel1.SuspendLayout();
            this.grpOracle.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).BeginInit();
            this.SuspendLayout();
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(245)))), ((int)(((byte)(247)))), ((int)(((byte)(248)))));
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Controls.Add(this.cmdOK, 0, 0);
            this.tableLayoutPanel1.Controls.Add(this.cmdAnnulla, 1, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 268);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.Padding = new System.Windows.Forms.Padding(16, 4, 16, 4);
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(385, 54);
            this.tableLayoutPanel1.TabIndex = 1;
            // 
            // cmdOK
            // 
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdOK.FontSize = 12F;
            this.cmdOK.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(31)))), ((int)(((byte)(55)))), ((int)(((byte)(111)))));
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Salva;
            this.cmdOK.Location = new System.Drawing.Point(19, 7);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(163, 40);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.Dock = System.Windows.Forms.DockStyle.Fill;
            this.cmdAnnulla.FontSize = 12F;
            this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Esci;
            this.cmdAnnulla.Location = new System.Drawing.Point(202, 7);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(164, 40);
            this.cmdAnnulla.TabIndex = 3;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // openFilePNG
            // 
            this.openFilePNG.Filter = "File PNG|*.png";
            // 
            // grpOracle
            // 
            this.grpOracle.BackColor = System.Drawing.Color.Transparent;
            this.grpOracle.Controls.Add(this.tbDllName);
            this.grpOracle.Controls.Add(this.thmHtmlLabel3);
            this.grpOracle.Controls.Add(this.thmHtmlLabel1);
            this.grpOracle.Controls.Add(this.txtTooTip);
            this.grpOracle.Controls.Add(this.imgIcon);
            this.grpOracle.Controls.Add(this.tbFunctionName);
            this.grpOracle.Controls.Add(this.thmHtmlLabel5);
            this.grpOracle.Controls.Add(this.tbTitle);
            this.grpOracle.Controls.Add(this.thmHtmlLabel6);
            this.grpOracle.FontSize = 14F;
            this.grpOracle.ForeColor = System.Drawing.Color.Black;
            this.grpOracle.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.MenuItem_32;
            this.grpOracle.Location = new System.Drawing.Point(7, 6);
            this.grpOracle.Name = "grpOracle";
            this.grpOracle.Padding = new System.Windows.Forms.Padding(3);
            this.grpOracle.ShowButton = false;
            this.grpOracle.Size = new System.Drawing.Size(372, 256);
            this.grpOracle.TabIndex = 0;
            this.grpOracle.Text = "<b>Proprietà</b>";
            // 
            // tbDllName
            // 
            this.tbDllName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbDllName.BackColor = System.Drawing.Color.Transparent;
            this.tbDllName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "DllName", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.tbDllName.ForeColor = System.Drawing.Color.Black;
            this.tbDllName.Location = new System.Drawing.Point(139, 76);
            this.tbDllName.Name = "tbDllName";
            this.tbDllName.PasswordChar = '\0';
            this.tbDllName.Size = new System.Drawing.Size(221, 20);
            this.tbDllName.TabIndex = 2;
            this.tbDllName.TabStop = false;
            this.tbDllName.UseAutomaticValidator = true;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(it.Soldevia.FX.TORRITRA.Menu);
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel3.ForeColor = System.Drawing.Color.Black;
            this.thmHtmlLabel3.Location = new System.Drawing.Point(63, 76);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.ShowHTML = true;
            this.thmHtmlLabel3.Size = new System.Drawing.Size(75, 20);
            this.thmHtmlLabel3.TabIndex = 0;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "<b>Dll</b>";
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.ForeColor = System.Drawing.Color.Black;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(7, 139);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.ShowHTML = true;
            this.thmHtmlLabel1.Size = new System.Drawing.Size(131, 20);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "<b>Descrizione</b>";
            // 
            // txtTooTip
            // 
            this.txtTooTip.BackColor = System.Drawing.Color.Transparent;
            this.txtTooTip.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Description", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.txtTooTip.DefaultHeight = false;
            this.txtTooTip.ForeColor = System.Drawing.Color.Black;
            this.txtTooTip.Location = new System.Drawing.Point(7, 165);
            this.txtTooTip.Multiline = true;
            this.txtTooTip.Name = "txtTooTip";
            this.txtTooTip.PasswordChar = '\0';
            this.txtTooTip.Size = new System.Drawing.Size(358, 83);
            this.txtTooTip.TabIndex = 5;
            this.txtTooTip.TabStop = false;
            this.txtTooTip.UseAutomaticValidator = true;
            // 
            // imgIcon
            // 
            this.imgIcon.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.imgIcon.DataBindings.Add(new System.Windows.Forms.Binding("Image", this.bindingDAL, "IconImage", true));
            this.imgIcon.Location = new System.Drawing.Point(7, 50);
            this.imgIcon.Name = "imgIcon";
            this.imgIcon.Size = new System.Drawing.Size(50, 50);
            this.imgIcon.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.imgIcon.TabIndex = 9;
            this.imgIcon.TabStop = false;
            this.imgIcon.Click += new System.EventHandler(this.imgIcon_Click);
            // 
            // tbFunctionName
            // 
            this.tbFunctionName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbFunctionName.BackColor = System.Drawing.Color.Transparent;
            this.tbFunctionName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "FunctionName", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.tbFunctionName.ForeColor = System.Drawing.Color.Black;
            this.tbFunctionName.FunctionKey = System.Windows.Forms.Keys.Return;
            this.tbFunctionName.Location = new System.Drawing.Point(139, 102);
            this.tbFunctionName.Name = "tbFunctionName";
            this.tbFunctionName.PasswordChar = '\0';
            this.tbFunctionName.Size = new System.Drawing.Size(221, 20);
            this.tbFunctionName.TabIndex = 4;
            this.tbFunctionName.TabStop = false;
            this.tbFunctionName.UseAutomaticValidator = true;
            // 
            // thmHtmlLabel5
            // 
            this.thmHtmlLabel5.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel5.ForeColor = System.Drawing.Color.Black;
            this.thmHtmlLabel5.Location = new System.Drawing.Point(63, 102);
            this.thmHtmlLabel5.Name = "thmHtmlLabel5";
            this.thmHtmlLabel5.ShowHTML = true;
            this.thmHtmlLabel5.Size = new System.Drawing.Size(76, 20);
            this.thmHtmlLabel5.TabIndex = 0;
            this.thmHtmlLabel5.TabStop = false;
            this.thmHtmlLabel5.Text = "<b>Funzione</b>";
            // 
            // tbTitle
            // 
            this.tbTitle.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tbTitle.BackColor = System.Drawing.Color.Transparent;
            this.tbTitle.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Title", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
            this.tbTitle.ForeColor = System.Drawing.Color.Black;
            this.tbTitle.Location = new System.Drawing.Point(139, 50);
            this.tbTitle.Name = "tbTitle";
            this.tbTitle.PasswordChar = '\0';
            this.tbTitle.Size = new System.Drawing.Size(221, 20);
            this.tbTitle.TabIndex = 1;
            this.tbTitle.TabStop = false;
            this.tbTitle.UseAutomaticValidator = true;
            // 
            // thmHtmlLabel6
            // 
            this.thmHtmlLabel6.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel6.ForeColor = System.Drawing.Color.Black;
            this.thmHtmlLabel6.Location = new System.Drawing.Point(63, 50);
            this.thmHtmlLabel6.Name = "thmHtmlLabel6";
            this.thmHtmlLabel6.ShowHTML = true;
            this.thmHtmlLabel6.Size = new System.Drawing.Size(75, 20);
            this.thmHtmlLabel6.TabIndex = 0;
            this.thmHtmlLabel6.TabStop = false;
            this.thmHtmlLabel6.Text = "<b>Titolo</b>";
            // 
            // FormMenuItem
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(385, 322);
            this.Controls.Add(this.grpOracle);
            this.Controls.Add(this.tableLayoutPanel1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormMenuItem";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Voce di Menu";
            this.Text = "Voce di Menu";
            this.TextHtml = "Voce di Menu";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.grpOracle.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgIcon)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
        private Windows.Forms.ThmButtonStandard cmdOK;
        private Windows.Forms.ThmButtonStandard cmdAnnulla;
        private System.Windows.Forms.BindingSource bindingDAL;
        private Windows.Forms.ThmGroupPanel grpOracle;
        private Windows.Forms.ThmTextBox tbDllName;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel3;
        private Windows.Forms.ThmTextBox tbFunctionName;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel5;
        private Windows.Forms.ThmTextBox tbTitle;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel6;
        private System.Windows.Forms.PictureBox imgIcon;
        private System.Windows.Forms.OpenFileDialog openFilePNG;
        private Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private Windows.Forms.ThmTextBox txtTooTip;
    }
}
