/*
 * Login dialog that checks the typed user against Main.FindUser and returns the matched User in
 * _user. Both the OK button and Return in the password box run the same check. On success it
 * closes with DialogResult.OK, and Annulla closes with DialogResult.Cancel.
 */
using it.Soldevia.FX.Windows.Forms;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
	public class LoginForm : ThmForm
	{
		private ThmButtonStandard cmdOK;
		private ThmButtonStandard cmdAnnulla;
		private ThmGroupPanel grpOracle;
		private ThmTextBox txtPassword;
		private ThmHtmlLabel thmHtmlLabel5;
		private ThmTextBox txtUser;
		private ThmHtmlLabel thmHtmlLabel6;
		/// <summary>
		/// Set only on a successful login, just before the dialog closes with OK.
		/// </summary>
		public User _user;

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		private void InitializeComponent()
		{
			this.cmdOK = new ThmButtonStandard();
			this.cmdAnnulla = new ThmButtonStandard();
			this.grpOracle = new ThmGroupPanel();
			this.txtPassword = new ThmTextBox();
			this.thmHtmlLabel5 = new ThmHtmlLabel();
			this.txtUser = new ThmTextBox();
			this.thmHtmlLabel6 = new ThmHtmlLabel();
			this.grpOracle.SuspendLayout();
			base.SuspendLayout();
			this.cmdOK.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.cmdOK.BackColor = Color.Transparent;
			this.cmdOK.ForeColor = SystemColors.ControlText;
			this.cmdOK.ImageAlign = ContentAlignment.MiddleLeft;
			this.cmdOK.Kind = eButtonStandard.Ok;
			this.cmdOK.KindSize = eButtonStandardSize.Large;
			this.cmdOK.Location = new Point(12, 108);
			this.cmdOK.Margin = new Padding(3, 3, 10, 3);
			this.cmdOK.Name = "cmdOK";
			this.cmdOK.Size = new Size(120, 32);
			this.cmdOK.TabIndex = 2;
			this.cmdOK.Text = "OK";
			this.cmdOK.UseVisualStyleBackColor = true;
			this.cmdOK.Click += new EventHandler(this.cmdOK_Click);
			this.cmdAnnulla.Anchor = ((AnchorStyles)(AnchorStyles.Bottom | AnchorStyles.Left));
			this.cmdAnnulla.BackColor = Color.Transparent;
			this.cmdAnnulla.ForeColor = SystemColors.ControlText;
			this.cmdAnnulla.ImageAlign = ContentAlignment.MiddleLeft;
			this.cmdAnnulla.Kind = eButtonStandard.Cancel;
			this.cmdAnnulla.KindSize = eButtonStandardSize.Large;
			this.cmdAnnulla.Location = new Point(142, 108);
			this.cmdAnnulla.Margin = new Padding(10, 3, 3, 3);
			this.cmdAnnulla.Name = "cmdAnnulla";
			this.cmdAnnulla.Size = new Size(120, 32);
			this.cmdAnnulla.TabIndex = 3;
			this.cmdAnnulla.Text = "Annulla";
			this.cmdAnnulla.UseVisualStyleBackColor = true;
			this.cmdAnnulla.Click += new EventHandler(this.cmdAnnulla_Click);
			this.grpOracle.BackColor = Color.Transparent;
			this.grpOracle.Controls.Add(this.txtPassword);
			this.grpOracle.Controls.Add(this.thmHtmlLabel5);
			this.grpOracle.Controls.Add(this.txtUser);
			this.grpOracle.Controls.Add(this.thmHtmlLabel6);
			this.grpOracle.FontSize = 12f;
			this.grpOracle.ForeColor = Color.Black;
			this.grpOracle.Image = null;
			this.grpOracle.Location = new Point(12, 12);
			this.grpOracle.Name = "grpOracle";
			this.grpOracle.Padding = new Padding(3);
			this.grpOracle.ShowButton = false;
			this.grpOracle.ShowCaption = false;
			this.grpOracle.Size = new Size(309, 86);
			this.grpOracle.TabIndex = 0;
			this.grpOracle.Text = "Login";
			this.txtPassword.BackColor = Color.Transparent;
			this.txtPassword.FontBold = true;
			this.txtPassword.ForeColor = Color.Black;
			this.txtPassword.FunctionKey = System.Windows.Forms.Keys.Return;
			this.txtPassword.Location = new Point(115, 51);
			this.txtPassword.Name = "txtPassword";
			this.txtPassword.PasswordChar = '•';
			this.txtPassword.Size = new Size(176, 20);
			this.txtPassword.TabIndex = 1;
			this.txtPassword.TabStop = false;
			this.txtPassword.TextCase = eTextCase.Upper;
			this.txtPassword.UseAutomaticValidator = true;
			this.txtPassword.FunctionKeyPress += new ThmTextBox.FunctionKeyEventHandler(this.txtPassword_FunctionKeyPress);
			this.thmHtmlLabel5.BackColor = Color.Transparent;
			this.thmHtmlLabel5.Location = new Point(8, 51);
			this.thmHtmlLabel5.Name = "thmHtmlLabel5";
			this.thmHtmlLabel5.Size = new Size(101, 20);
			this.thmHtmlLabel5.TabIndex = 8;
			this.thmHtmlLabel5.TabStop = false;
			this.thmHtmlLabel5.Text = "Password";
			this.txtUser.BackColor = Color.Transparent;
			this.txtUser.ForeColor = Color.Black;
			this.txtUser.Location = new Point(115, 14);
			this.txtUser.Name = "txtUser";
			this.txtUser.PasswordChar = '\0';
			this.txtUser.Size = new Size(176, 20);
			this.txtUser.TabIndex = 0;
			this.txtUser.TabStop = false;
			this.txtUser.TextCase = eTextCase.Upper;
			this.txtUser.UseAutomaticValidator = true;
			this.thmHtmlLabel6.BackColor = Color.Transparent;
			this.thmHtmlLabel6.Location = new Point(8, 14);
			this.thmHtmlLabel6.Name = "thmHtmlLabel6";
			this.thmHtmlLabel6.Size = new Size(101, 20);
			this.thmHtmlLabel6.TabIndex = 6;
			this.thmHtmlLabel6.TabStop = false;
			this.thmHtmlLabel6.Text = "Utente";
			base.AutoScaleDimensions = new SizeF(6f, 13f);
			base.AutoScaleMode = AutoScaleMode.Font;
			base.ClientSize = new Size(325, 147);
			base.ControlBox = false;
			base.Controls.Add(this.cmdOK);
			base.Controls.Add(this.grpOracle);
			base.Controls.Add(this.cmdAnnulla);
			base.FormBorderStyle = FormBorderStyle.FixedSingle;
			base.MaximizeBox = false;
			base.MinimizeBox = false;
			base.Name = "LoginForm";
			base.ShowIcon = false;
			base.StartPosition = FormStartPosition.CenterScreen;
			this.Text = "login";
			this.grpOracle.ResumeLayout(false);
			base.ResumeLayout(false);
		}

		private IContainer components = null;

		public LoginForm()
		{
			this.InitializeComponent();
			base.BackColor = Color.FromArgb(245, 247, 248);
			base.Icon = LoginForm.ExtractApplicationIcon();
		}

		private static Icon ExtractApplicationIcon()
		{
			Icon extractAssociatedIcon;
			// Any failure to read the executable's icon is swallowed, so the form gets a null
			// icon.
			try
			{
				extractAssociatedIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
			}
			catch
			{
				extractAssociatedIcon = null;
			}
			return extractAssociatedIcon;
		}

		private void cmdOK_Click(object sender, EventArgs e)
		{
			// An empty user or password returns without any message.
			if (this.txtUser.Text == "")
			{
				return;
			}
			if (this.txtPassword.Text == "")
			{
				return;
			}
			// Passwords are compared after ToUpper on both sides, so case is ignored.
			User user = Main.FindUser(this.txtUser.Text);
			if (user == null)
			{
				ThmMessageBox.Show("<B>Utente inesistente</B>", this.Text);
			}
			else if (user.Password.ToUpper() != this.txtPassword.Text.ToUpper())
			{
				ThmMessageBox.Show("<B>Password errata</B>", this.Text);
			}
			else if (user.IdRole == null)
			{
				ThmMessageBox.Show("<B>Utente non abilitato</B>", this.Text);
			}
			else
			{
				this._user = user;
				base.DialogResult = DialogResult.OK;
				base.Close();
			}
		}

		private void cmdAnnulla_Click(object sender, EventArgs e)
		{
			base.DialogResult = DialogResult.Cancel;
			base.Close();
		}

		private void txtPassword_FunctionKeyPress()
		{
			// The OK handler does not use its arguments, so nulls are passed.
			this.cmdOK_Click(null, null);
		}
	}
}
