namespace it.Soldevia.FX.TORRITRA.Forms
{
  partial class FormUser
  {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.mnuRole = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
      this.cmdDeleteRole = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.thlRole = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.cmdSelectRole = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.grpOracle = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
      this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.tbPassword = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
      this.bindingSource1 = new System.Windows.Forms.BindingSource(this.components);
      this.thmHtmlLabel5 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.tbUserName = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
      this.thmHtmlLabel6 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.grpOracle.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).BeginInit();
      this.SuspendLayout();
      // 
      // cmdOK
      // 
      this.cmdOK.BackColor = System.Drawing.Color.Transparent;
      this.cmdOK.FontSize = 10F;
      this.cmdOK.ForeColor = System.Drawing.Color.Black;
      this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.OK;
      this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
      this.cmdOK.Location = new System.Drawing.Point(10, 213);
      this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(120, 32);
      this.cmdOK.TabIndex = 2;
      this.cmdOK.Text = "OK";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdAnnulla
      // 
      this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
      this.cmdAnnulla.FontSize = 10F;
      this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Cancel;
      this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
      this.cmdAnnulla.Location = new System.Drawing.Point(150, 213);
      this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
      this.cmdAnnulla.Name = "cmdAnnulla";
      this.cmdAnnulla.Size = new System.Drawing.Size(120, 32);
      this.cmdAnnulla.TabIndex = 3;
      this.cmdAnnulla.Text = "Annulla";
      this.cmdAnnulla.UseVisualStyleBackColor = true;
      this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
      // 
      // mnuRole
      // 
      this.mnuRole.Name = "mnuRole";
      this.mnuRole.Size = new System.Drawing.Size(61, 4);
      this.mnuRole.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
      this.mnuRole.UserThemeElementName = null;
      // 
      // cmdDeleteRole
      // 
      this.cmdDeleteRole.BackColor = System.Drawing.Color.Transparent;
      this.cmdDeleteRole.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdDeleteRole.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdDeleteRole.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Delete;
      this.cmdDeleteRole.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
      this.cmdDeleteRole.Location = new System.Drawing.Point(346, 134);
      this.cmdDeleteRole.Name = "cmdDeleteRole";
      this.cmdDeleteRole.Size = new System.Drawing.Size(26, 27);
      this.cmdDeleteRole.TabIndex = 4;
      this.cmdDeleteRole.UseVisualStyleBackColor = true;
      this.cmdDeleteRole.Click += new System.EventHandler(this.cmdDeleteRole_Click);
      // 
      // thlRole
      // 
      this.thlRole.BackColor = System.Drawing.Color.LightGray;
      this.thlRole.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
      this.thlRole.Location = new System.Drawing.Point(84, 137);
      this.thlRole.Name = "thlRole";
      this.thlRole.ShowHTML = true;
      this.thlRole.Size = new System.Drawing.Size(225, 20);
      this.thlRole.TabIndex = 0;
      this.thlRole.TabStop = false;
      // 
      // cmdSelectRole
      // 
      this.cmdSelectRole.BackColor = System.Drawing.Color.Transparent;
      this.cmdSelectRole.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdSelectRole.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdSelectRole.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Select;
      this.cmdSelectRole.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
      this.cmdSelectRole.Location = new System.Drawing.Point(317, 134);
      this.cmdSelectRole.Name = "cmdSelectRole";
      this.cmdSelectRole.Size = new System.Drawing.Size(26, 27);
      this.cmdSelectRole.TabIndex = 3;
      this.cmdSelectRole.UseVisualStyleBackColor = true;
      this.cmdSelectRole.Click += new System.EventHandler(this.cmdSelectRole_Click);
      // 
      // grpOracle
      // 
      this.grpOracle.BackColor = System.Drawing.Color.Transparent;
      this.grpOracle.Controls.Add(this.thmHtmlLabel1);
      this.grpOracle.Controls.Add(this.cmdDeleteRole);
      this.grpOracle.Controls.Add(this.thlRole);
      this.grpOracle.Controls.Add(this.cmdSelectRole);
      this.grpOracle.Controls.Add(this.tbPassword);
      this.grpOracle.Controls.Add(this.thmHtmlLabel5);
      this.grpOracle.Controls.Add(this.tbUserName);
      this.grpOracle.Controls.Add(this.thmHtmlLabel6);
      this.grpOracle.FontSize = 14F;
      this.grpOracle.ForeColor = System.Drawing.Color.Black;
      this.grpOracle.Image = it.Soldevia.FX.TORRITRA.Properties.Resources.User32;
      this.grpOracle.Location = new System.Drawing.Point(10, 7);
      this.grpOracle.Name = "grpOracle";
      this.grpOracle.Padding = new System.Windows.Forms.Padding(3);
      this.grpOracle.ShowButton = false;
      this.grpOracle.Size = new System.Drawing.Size(384, 200);
      this.grpOracle.TabIndex = 0;
      this.grpOracle.Text = "Proprietà";
      // 
      // thmHtmlLabel1
      // 
      this.thmHtmlLabel1.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel1.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
      this.thmHtmlLabel1.Location = new System.Drawing.Point(9, 137);
      this.thmHtmlLabel1.Name = "thmHtmlLabel1";
      this.thmHtmlLabel1.Size = new System.Drawing.Size(69, 20);
      this.thmHtmlLabel1.TabIndex = 0;
      this.thmHtmlLabel1.TabStop = false;
      this.thmHtmlLabel1.Text = "Ruolo";
      // 
      // tbPassword
      // 
      this.tbPassword.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tbPassword.BackColor = System.Drawing.Color.Transparent;
      this.tbPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "Password", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
      this.tbPassword.ForeColor = System.Drawing.Color.Black;
      this.tbPassword.FunctionKey = System.Windows.Forms.Keys.Return;
      this.tbPassword.Location = new System.Drawing.Point(84, 78);
      this.tbPassword.Name = "tbPassword";
      this.tbPassword.PasswordChar = '\0';
      this.tbPassword.RequiredValue = true;
      this.tbPassword.Size = new System.Drawing.Size(225, 18);
      this.tbPassword.TabIndex = 2;
      this.tbPassword.TabStop = false;
      this.tbPassword.TextBoxLabel = null;
      this.tbPassword.TextCase = it.Soldevia.FX.Windows.Forms.eTextCase.Upper;
      this.tbPassword.UseAutomaticValidator = true;
      this.tbPassword.FunctionKeyPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.FunctionKeyEventHandler(this.txtPassword_FunctionKeyPress);
      // 
      // bindingSource1
      // 
      this.bindingSource1.DataSource = typeof(User);
      // 
      // thmHtmlLabel5
      // 
      this.thmHtmlLabel5.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.thmHtmlLabel5.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel5.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
      this.thmHtmlLabel5.Location = new System.Drawing.Point(9, 78);
      this.thmHtmlLabel5.Name = "thmHtmlLabel5";
      this.thmHtmlLabel5.Size = new System.Drawing.Size(71, 20);
      this.thmHtmlLabel5.TabIndex = 0;
      this.thmHtmlLabel5.TabStop = false;
      this.thmHtmlLabel5.Text = "Password";
      // 
      // tbUserName
      // 
      this.tbUserName.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right)));
      this.tbUserName.BackColor = System.Drawing.Color.Transparent;
      this.tbUserName.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingSource1, "UserName", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation, ""));
      this.tbUserName.ForeColor = System.Drawing.Color.Black;
      this.tbUserName.Location = new System.Drawing.Point(84, 48);
      this.tbUserName.Name = "tbUserName";
      this.tbUserName.PasswordChar = '\0';
      this.tbUserName.RequiredValue = true;
      this.tbUserName.Size = new System.Drawing.Size(225, 18);
      this.tbUserName.TabIndex = 1;
      this.tbUserName.TabStop = false;
      this.tbUserName.TextBoxLabel = null;
      this.tbUserName.TextCase = it.Soldevia.FX.Windows.Forms.eTextCase.Upper;
      this.tbUserName.UseAutomaticValidator = true;
      // 
      // thmHtmlLabel6
      // 
      this.thmHtmlLabel6.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.thmHtmlLabel6.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel6.ForeColor = System.Drawing.Color.FromArgb(31, 55, 111);
      this.thmHtmlLabel6.Location = new System.Drawing.Point(9, 48);
      this.thmHtmlLabel6.Name = "thmHtmlLabel6";
      this.thmHtmlLabel6.Size = new System.Drawing.Size(69, 20);
      this.thmHtmlLabel6.TabIndex = 0;
      this.thmHtmlLabel6.TabStop = false;
      this.thmHtmlLabel6.Text = "Nome";
      // 
      // FormUser
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(405, 254);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.grpOracle);
      this.Controls.Add(this.cmdAnnulla);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormUser";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Tag = "Utente";
      this.Text = "Utente";
      this.TextHtml = "Utente";
      this.grpOracle.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.bindingSource1)).EndInit();
      this.ResumeLayout(false);
    }

    #endregion

    private it.Soldevia.FX.Windows.Forms.ThmGroupPanel grpOracle;
    private it.Soldevia.FX.Windows.Forms.ThmTextBox tbPassword;
    private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel5;
    private it.Soldevia.FX.Windows.Forms.ThmTextBox tbUserName;
    private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel6;
    private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdOK;
    private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdAnnulla;
    private System.Windows.Forms.BindingSource bindingSource1;
    private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdSelectRole;
    private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thlRole;
    private it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip mnuRole;
    private it.Soldevia.FX.Windows.Forms.ThmButtonStandard cmdDeleteRole;
    private it.Soldevia.FX.Windows.Forms.ThmHtmlLabel thmHtmlLabel1;
  }
}
