namespace Nettuno2KBLL.Forms
{
    partial class FormNettunoProject
    {
        /// <summary>
        ///  Variabile di progettazione necessaria.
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
            this.panel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.btnSelectLocalita = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.lblLocalita = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmHtmlLabel5 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtNote = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
            this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtNome = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
            this.txtDeltaSingleBeam = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel11 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox2 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel10 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.btnOpenVessel = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmHtmlLabel9 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmbVessel = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.btnSevenParameter = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.btnCalcMagneticVariation = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.txtMagneticVariation = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel4 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.thmTextBox1 = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel8 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtDistRoute = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel7 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.txtDistMin = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.thmHtmlLabel6 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmdSelectCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.lblCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
            this.cmsCoordinateSystem = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.thmGroupPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.BackColor = System.Drawing.Color.Transparent;
            this.panel1.Controls.Add(this.btnSelectLocalita);
            this.panel1.Controls.Add(this.lblLocalita);
            this.panel1.Controls.Add(this.thmHtmlLabel5);
            this.panel1.Controls.Add(this.txtNote);
            this.panel1.Controls.Add(this.thmHtmlLabel2);
            this.panel1.Controls.Add(this.txtNome);
            this.panel1.Controls.Add(this.thmHtmlLabel1);
            this.panel1.Location = new System.Drawing.Point(9, 9);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3);
            this.panel1.Size = new System.Drawing.Size(426, 149);
            this.panel1.TabIndex = 6;
            // 
            // btnSelectLocalita
            // 
            this.btnSelectLocalita.BackColor = System.Drawing.Color.Transparent;
            this.btnSelectLocalita.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSelectLocalita.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSelectLocalita.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Search;
            this.btnSelectLocalita.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Bitmap16;
            this.btnSelectLocalita.Location = new System.Drawing.Point(17, 59);
            this.btnSelectLocalita.Name = "btnSelectLocalita";
            this.btnSelectLocalita.Size = new System.Drawing.Size(24, 21);
            this.btnSelectLocalita.TabIndex = 5;
            this.btnSelectLocalita.UseVisualStyleBackColor = true;
            this.btnSelectLocalita.Click += new System.EventHandler(this.btnSelectLocalita_Click);
            // 
            // lblLocalita
            // 
            this.lblLocalita.BackColor = System.Drawing.Color.LightGray;
            this.lblLocalita.Location = new System.Drawing.Point(47, 59);
            this.lblLocalita.Name = "lblLocalita";
            this.lblLocalita.Size = new System.Drawing.Size(373, 21);
            this.lblLocalita.TabIndex = 6;
            this.lblLocalita.TabStop = false;
            // 
            // thmHtmlLabel5
            // 
            this.thmHtmlLabel5.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel5.Location = new System.Drawing.Point(17, 32);
            this.thmHtmlLabel5.Name = "thmHtmlLabel5";
            this.thmHtmlLabel5.Size = new System.Drawing.Size(155, 21);
            this.thmHtmlLabel5.TabIndex = 4;
            this.thmHtmlLabel5.TabStop = false;
            this.thmHtmlLabel5.Text = "Località:";
            // 
            // txtNote
            // 
            this.txtNote.BackColor = System.Drawing.Color.Transparent;
            this.txtNote.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Annotation", true));
            this.txtNote.DefaultHeight = false;
            this.txtNote.ForeColor = System.Drawing.Color.Black;
            this.txtNote.Location = new System.Drawing.Point(112, 86);
            this.txtNote.Multiline = true;
            this.txtNote.Name = "txtNote";
            this.txtNote.PasswordChar = '\0';
            this.txtNote.Size = new System.Drawing.Size(308, 54);
            this.txtNote.TabIndex = 3;
            this.txtNote.TabStop = false;
            this.txtNote.TextBoxLabel = null;
            this.txtNote.UseAutomaticValidator = true;
            // 
            // bindingDAL
            // 
            this.bindingDAL.DataSource = typeof(Nettuno2KBLL.NettunoProject);
            // 
            // thmHtmlLabel2
            // 
            this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel2.Location = new System.Drawing.Point(17, 86);
            this.thmHtmlLabel2.Name = "thmHtmlLabel2";
            this.thmHtmlLabel2.Size = new System.Drawing.Size(68, 21);
            this.thmHtmlLabel2.TabIndex = 2;
            this.thmHtmlLabel2.TabStop = false;
            this.thmHtmlLabel2.Text = "Note:";
            // 
            // txtNome
            // 
            this.txtNome.BackColor = System.Drawing.Color.Transparent;
            this.txtNome.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Name", true));
            this.txtNome.ForeColor = System.Drawing.Color.Black;
            this.txtNome.Location = new System.Drawing.Point(112, 6);
            this.txtNome.Name = "txtNome";
            this.txtNome.PasswordChar = '\0';
            this.txtNome.Size = new System.Drawing.Size(308, 18);
            this.txtNome.TabIndex = 1;
            this.txtNome.TabStop = false;
            this.txtNome.TextBoxLabel = null;
            this.txtNome.UseAutomaticValidator = true;
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(17, 5);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(89, 21);
            this.thmHtmlLabel1.TabIndex = 0;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Nome:";
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.txtDeltaSingleBeam);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel11);
            this.thmGroupPanel1.Controls.Add(this.thmTextBox2);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel10);
            this.thmGroupPanel1.Controls.Add(this.btnOpenVessel);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel9);
            this.thmGroupPanel1.Controls.Add(this.cmbVessel);
            this.thmGroupPanel1.Controls.Add(this.btnSevenParameter);
            this.thmGroupPanel1.Controls.Add(this.btnCalcMagneticVariation);
            this.thmGroupPanel1.Controls.Add(this.txtMagneticVariation);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel4);
            this.thmGroupPanel1.Controls.Add(this.thmTextBox1);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel8);
            this.thmGroupPanel1.Controls.Add(this.txtDistRoute);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel7);
            this.thmGroupPanel1.Controls.Add(this.txtDistMin);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel6);
            this.thmGroupPanel1.Controls.Add(this.cmdSelectCoordinateSystem);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel3);
            this.thmGroupPanel1.Controls.Add(this.lblCoordinateSystem);
            this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(9, 164);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new System.Drawing.Size(426, 273);
            this.thmGroupPanel1.TabIndex = 7;
            this.thmGroupPanel1.Text = "Impostazioni";
            // 
            // txtDeltaSingleBeam
            // 
            this.txtDeltaSingleBeam.BackColor = System.Drawing.Color.Transparent;
            this.txtDeltaSingleBeam.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "DeltaZ_SingleBeam", true));
            this.txtDeltaSingleBeam.ForeColor = System.Drawing.Color.Black;
            this.txtDeltaSingleBeam.Location = new System.Drawing.Point(317, 139);
            this.txtDeltaSingleBeam.Name = "txtDeltaSingleBeam";
            this.txtDeltaSingleBeam.PasswordChar = '\0';
            this.txtDeltaSingleBeam.Size = new System.Drawing.Size(59, 18);
            this.txtDeltaSingleBeam.TabIndex = 2;
            this.txtDeltaSingleBeam.TabStop = false;
            this.txtDeltaSingleBeam.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDeltaSingleBeam.TextBoxLabel = null;
            this.txtDeltaSingleBeam.UseAutomaticValidator = true;
            this.txtDeltaSingleBeam.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel11
            // 
            this.thmHtmlLabel11.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel11.Location = new System.Drawing.Point(17, 138);
            this.thmHtmlLabel11.Name = "thmHtmlLabel11";
            this.thmHtmlLabel11.Size = new System.Drawing.Size(275, 21);
            this.thmHtmlLabel11.TabIndex = 25;
            this.thmHtmlLabel11.TabStop = false;
            this.thmHtmlLabel11.Text = "Immersione Singlebeam (m)";
            // 
            // thmTextBox2
            // 
            this.thmTextBox2.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox2.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "DeltaZ_GPS", true));
            this.thmTextBox2.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox2.Location = new System.Drawing.Point(317, 113);
            this.thmTextBox2.Name = "thmTextBox2";
            this.thmTextBox2.PasswordChar = '\0';
            this.thmTextBox2.Size = new System.Drawing.Size(59, 18);
            this.thmTextBox2.TabIndex = 1;
            this.thmTextBox2.TabStop = false;
            this.thmTextBox2.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.thmTextBox2.TextBoxLabel = null;
            this.thmTextBox2.UseAutomaticValidator = true;
            this.thmTextBox2.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel10
            // 
            this.thmHtmlLabel10.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel10.Location = new System.Drawing.Point(17, 112);
            this.thmHtmlLabel10.Name = "thmHtmlLabel10";
            this.thmHtmlLabel10.Size = new System.Drawing.Size(275, 21);
            this.thmHtmlLabel10.TabIndex = 23;
            this.thmHtmlLabel10.TabStop = false;
            this.thmHtmlLabel10.Text = "Altezza Palina del GPS (m)";
            // 
            // btnOpenVessel
            // 
            this.btnOpenVessel.BackColor = System.Drawing.Color.Transparent;
            this.btnOpenVessel.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnOpenVessel.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnOpenVessel.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.EditTable;
            this.btnOpenVessel.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Bitmap16;
            this.btnOpenVessel.Location = new System.Drawing.Point(382, 86);
            this.btnOpenVessel.Name = "btnOpenVessel";
            this.btnOpenVessel.Size = new System.Drawing.Size(38, 20);
            this.btnOpenVessel.TabIndex = 22;
            this.btnOpenVessel.UseVisualStyleBackColor = true;
            this.btnOpenVessel.Click += new System.EventHandler(this.btnOpenVessel_Click);
            // 
            // thmHtmlLabel9
            // 
            this.thmHtmlLabel9.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel9.Location = new System.Drawing.Point(17, 85);
            this.thmHtmlLabel9.Name = "thmHtmlLabel9";
            this.thmHtmlLabel9.Size = new System.Drawing.Size(125, 21);
            this.thmHtmlLabel9.TabIndex = 21;
            this.thmHtmlLabel9.TabStop = false;
            this.thmHtmlLabel9.Text = "Imbarcazione";
            // 
            // cmbVessel
            // 
            this.cmbVessel.DataBindings.Add(new System.Windows.Forms.Binding("SelectedItem", this.bindingDAL, "Vessel", true));
            this.cmbVessel.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbVessel.DropDownWidth = 209;
            this.cmbVessel.FontSize = 10F;
            this.cmbVessel.ItemHeight = 17;
            this.cmbVessel.Location = new System.Drawing.Point(167, 86);
            this.cmbVessel.Name = "cmbVessel";
            this.cmbVessel.ShowAddButton = false;
            this.cmbVessel.Size = new System.Drawing.Size(209, 18);
            this.cmbVessel.TabIndex = 0;
            this.cmbVessel.UseDefaultHeight = true;
            this.cmbVessel.AddedNewListItem += new it.Soldevia.FX.Windows.Forms.ThmComboBox.AddedNewListItemEventHandler(this.cmbVessel_AddedNewListItem);
            // 
            // btnSevenParameter
            // 
            this.btnSevenParameter.BackColor = System.Drawing.Color.Transparent;
            this.btnSevenParameter.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnSevenParameter.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.btnSevenParameter.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.NoPreset;
            this.btnSevenParameter.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Bitmap16;
            this.btnSevenParameter.Location = new System.Drawing.Point(317, 31);
            this.btnSevenParameter.Name = "btnSevenParameter";
            this.btnSevenParameter.Size = new System.Drawing.Size(103, 21);
            this.btnSevenParameter.TabIndex = 19;
            this.btnSevenParameter.Text = "7 Parametri";
            this.btnSevenParameter.UseVisualStyleBackColor = true;
            this.btnSevenParameter.Click += new System.EventHandler(this.btnSevenParameter_Click);
            // 
            // btnCalcMagneticVariation
            // 
            this.btnCalcMagneticVariation.BackColor = System.Drawing.Color.Transparent;
            this.btnCalcMagneticVariation.ForeColor = System.Drawing.SystemColors.ControlText;
            this.btnCalcMagneticVariation.Image = global::Nettuno2KBLL.Properties.Resources.Calculate_16;
            this.btnCalcMagneticVariation.ImageAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.btnCalcMagneticVariation.Location = new System.Drawing.Point(382, 244);
            this.btnCalcMagneticVariation.Name = "btnCalcMagneticVariation";
            this.btnCalcMagneticVariation.Size = new System.Drawing.Size(38, 20);
            this.btnCalcMagneticVariation.TabIndex = 7;
            this.btnCalcMagneticVariation.UseVisualStyleBackColor = true;
            this.btnCalcMagneticVariation.Click += new System.EventHandler(this.btnCalcMagneticVariation_Click);
            // 
            // txtMagneticVariation
            // 
            this.txtMagneticVariation.BackColor = System.Drawing.Color.Transparent;
            this.txtMagneticVariation.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MagneticVariation", true));
            this.txtMagneticVariation.ForeColor = System.Drawing.Color.Black;
            this.txtMagneticVariation.Location = new System.Drawing.Point(317, 244);
            this.txtMagneticVariation.Name = "txtMagneticVariation";
            this.txtMagneticVariation.PasswordChar = '\0';
            this.txtMagneticVariation.Size = new System.Drawing.Size(59, 18);
            this.txtMagneticVariation.TabIndex = 6;
            this.txtMagneticVariation.TabStop = false;
            this.txtMagneticVariation.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtMagneticVariation.TextBoxLabel = null;
            this.txtMagneticVariation.UseAutomaticValidator = true;
            this.txtMagneticVariation.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel4
            // 
            this.thmHtmlLabel4.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel4.Location = new System.Drawing.Point(17, 243);
            this.thmHtmlLabel4.Name = "thmHtmlLabel4";
            this.thmHtmlLabel4.Size = new System.Drawing.Size(294, 21);
            this.thmHtmlLabel4.TabIndex = 16;
            this.thmHtmlLabel4.TabStop = false;
            this.thmHtmlLabel4.Text = "Declinazione Magnetica  (gradi)";
            // 
            // thmTextBox1
            // 
            this.thmTextBox1.BackColor = System.Drawing.Color.Transparent;
            this.thmTextBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MaxLengthSegmentRoute", true));
            this.thmTextBox1.ForeColor = System.Drawing.Color.Black;
            this.thmTextBox1.Location = new System.Drawing.Point(317, 217);
            this.thmTextBox1.Name = "thmTextBox1";
            this.thmTextBox1.PasswordChar = '\0';
            this.thmTextBox1.Size = new System.Drawing.Size(59, 18);
            this.thmTextBox1.TabIndex = 5;
            this.thmTextBox1.TabStop = false;
            this.thmTextBox1.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.thmTextBox1.TextBoxLabel = null;
            this.thmTextBox1.UseAutomaticValidator = true;
            this.thmTextBox1.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel8
            // 
            this.thmHtmlLabel8.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel8.Location = new System.Drawing.Point(17, 216);
            this.thmHtmlLabel8.Name = "thmHtmlLabel8";
            this.thmHtmlLabel8.Size = new System.Drawing.Size(294, 21);
            this.thmHtmlLabel8.TabIndex = 14;
            this.thmHtmlLabel8.TabStop = false;
            this.thmHtmlLabel8.Text = "Distanza Massima dei punti sulle rotte (m)";
            // 
            // txtDistRoute
            // 
            this.txtDistRoute.BackColor = System.Drawing.Color.Transparent;
            this.txtDistRoute.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "DistanceRouteFinder", true));
            this.txtDistRoute.ForeColor = System.Drawing.Color.Black;
            this.txtDistRoute.Location = new System.Drawing.Point(317, 191);
            this.txtDistRoute.Name = "txtDistRoute";
            this.txtDistRoute.PasswordChar = '\0';
            this.txtDistRoute.Size = new System.Drawing.Size(59, 18);
            this.txtDistRoute.TabIndex = 4;
            this.txtDistRoute.TabStop = false;
            this.txtDistRoute.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDistRoute.TextBoxLabel = null;
            this.txtDistRoute.UseAutomaticValidator = true;
            this.txtDistRoute.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel7
            // 
            this.thmHtmlLabel7.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel7.Location = new System.Drawing.Point(17, 190);
            this.thmHtmlLabel7.Name = "thmHtmlLabel7";
            this.thmHtmlLabel7.Size = new System.Drawing.Size(294, 21);
            this.thmHtmlLabel7.TabIndex = 12;
            this.thmHtmlLabel7.TabStop = false;
            this.thmHtmlLabel7.Text = "Distanza di ricerca delle rotte  (m)";
            // 
            // txtDistMin
            // 
            this.txtDistMin.BackColor = System.Drawing.Color.Transparent;
            this.txtDistMin.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "MinDistanceRegister", true));
            this.txtDistMin.ForeColor = System.Drawing.Color.Black;
            this.txtDistMin.Location = new System.Drawing.Point(317, 165);
            this.txtDistMin.Name = "txtDistMin";
            this.txtDistMin.PasswordChar = '\0';
            this.txtDistMin.Size = new System.Drawing.Size(59, 18);
            this.txtDistMin.TabIndex = 3;
            this.txtDistMin.TabStop = false;
            this.txtDistMin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.txtDistMin.TextBoxLabel = null;
            this.txtDistMin.UseAutomaticValidator = true;
            this.txtDistMin.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.REAL;
            // 
            // thmHtmlLabel6
            // 
            this.thmHtmlLabel6.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel6.Location = new System.Drawing.Point(17, 164);
            this.thmHtmlLabel6.Name = "thmHtmlLabel6";
            this.thmHtmlLabel6.Size = new System.Drawing.Size(294, 21);
            this.thmHtmlLabel6.TabIndex = 10;
            this.thmHtmlLabel6.TabStop = false;
            this.thmHtmlLabel6.Text = "Distanza Minima di registrazione (m)";
            // 
            // cmdSelectCoordinateSystem
            // 
            this.cmdSelectCoordinateSystem.BackColor = System.Drawing.Color.Transparent;
            this.cmdSelectCoordinateSystem.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdSelectCoordinateSystem.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdSelectCoordinateSystem.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OpenFile;
            this.cmdSelectCoordinateSystem.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Bitmap16;
            this.cmdSelectCoordinateSystem.Location = new System.Drawing.Point(17, 59);
            this.cmdSelectCoordinateSystem.Name = "cmdSelectCoordinateSystem";
            this.cmdSelectCoordinateSystem.Size = new System.Drawing.Size(24, 21);
            this.cmdSelectCoordinateSystem.TabIndex = 2;
            this.cmdSelectCoordinateSystem.UseVisualStyleBackColor = true;
            this.cmdSelectCoordinateSystem.Click += new System.EventHandler(this.cmdSelectCoordinateSystem_Click);
            // 
            // thmHtmlLabel3
            // 
            this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel3.Location = new System.Drawing.Point(17, 31);
            this.thmHtmlLabel3.Name = "thmHtmlLabel3";
            this.thmHtmlLabel3.Size = new System.Drawing.Size(211, 21);
            this.thmHtmlLabel3.TabIndex = 1;
            this.thmHtmlLabel3.TabStop = false;
            this.thmHtmlLabel3.Text = "Sistema di riferimento:";
            // 
            // lblCoordinateSystem
            // 
            this.lblCoordinateSystem.BackColor = System.Drawing.Color.LightGray;
            this.lblCoordinateSystem.Location = new System.Drawing.Point(47, 59);
            this.lblCoordinateSystem.Name = "lblCoordinateSystem";
            this.lblCoordinateSystem.Size = new System.Drawing.Size(373, 21);
            this.lblCoordinateSystem.TabIndex = 3;
            this.lblCoordinateSystem.TabStop = false;
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
            this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Bitmap16;
            this.cmdOK.Location = new System.Drawing.Point(9, 440);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
            this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(128, 32);
            this.cmdOK.TabIndex = 2;
            this.cmdOK.Text = "OK";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmsCoordinateSystem
            // 
            this.cmsCoordinateSystem.Name = "cmsCoordinateSystem";
            this.cmsCoordinateSystem.Size = new System.Drawing.Size(61, 4);
            this.cmsCoordinateSystem.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Standard;
            this.cmsCoordinateSystem.UserThemeElementName = null;
            // 
            // FormNettunoProject
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(441, 481);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.cmdOK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "FormNettunoProject";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Progetto";
            this.Text = "Progetto";
            this.TextHtml = "Progetto";
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
            this.thmGroupPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
        private System.Windows.Forms.BindingSource bindingDAL;
        private it.Soldevia.FX.Windows.Forms.ThmPanel panel1;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtNote;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel2;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtNome;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
        private it.Soldevia.FX.Windows.Forms.ThmGroupPanel thmGroupPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip cmsCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel3;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblCoordinateSystem;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnSelectLocalita;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel lblLocalita;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel5;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDistMin;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel6;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDistRoute;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel7;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox thmTextBox1;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel8;
        private it.Soldevia.FX.Windows.Forms.ThmButton btnCalcMagneticVariation;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtMagneticVariation;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel4;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnSevenParameter;
        private it.Soldevia.FX.Windows.Forms.ThmButtonStandard btnOpenVessel;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel9;
        private it.Soldevia.FX.Windows.Forms.ThmComboBox cmbVessel;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox thmTextBox2;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel10;
        private it.Soldevia.FX.Windows.Forms.ThmTextBox txtDeltaSingleBeam;
        private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel11;

    }
}
