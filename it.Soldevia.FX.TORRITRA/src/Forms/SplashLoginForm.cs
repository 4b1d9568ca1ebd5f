/*
 * Shows a borderless 600×350 splash form that, after two seconds, slides in a login panel,
 * connects the data layer from configuration, and checks the user's credentials. The static side
 * runs the flow: InizializeSplashLogin reads the alternative connections and builds the single
 * form, ConnectDAL sets the shared IDP, StartSplash shows the form, and LoginUser pumps messages
 * until IsVisible is cleared. The form instance handles the buttons, switches connection when the
 * combo selects an alternative, and checks the password either itself or through the static
 * CheckLogin handler. A failed handler check shakes the window through timer2, using the tick
 * counter fields.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Collections.Generic;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Transitions;
using System.Reflection;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    /// <summary>
    /// Most state is static and points at one shared instance in _form, so only one splash/login
    /// flow is expected per process.
    /// </summary>
    public class SplashLoginForm : ThmForm
    {
        private ThmButtonInvert cmdOK;
        private ThmButtonInvert cmdAnnulla;
        private ThmTextBox txtPassword;
        private ThmTextBox txtUser;
        private Panel pnlLogin;
        private Panel pnlImageLogin;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmComboBox cmbDB;
        private ThmHtmlLabel lblVersion;
        private System.Windows.Forms.Timer timer1;
        private System.Windows.Forms.Timer timer2;
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The login panel sits at x=410 inside the 600-wide image panel, so it covers the right
        /// 190 pixels. timer1 (2000 ms) ends the splash phase, and timer2 (30 ms) drives the shake
        /// animation.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonInvert();
            this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonInvert();
            this.txtPassword = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.txtUser = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
            this.pnlLogin = new System.Windows.Forms.Panel();
            this.cmbDB = new it.Soldevia.FX.Windows.Forms.ThmComboBox();
            this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.pnlImageLogin = new System.Windows.Forms.Panel();
            this.lblVersion = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.timer2 = new System.Windows.Forms.Timer(this.components);
            this.pnlLogin.SuspendLayout();
            this.pnlImageLogin.SuspendLayout();
            this.SuspendLayout();
            // 
            // cmdOK
            // 
            this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdOK.BackColor = System.Drawing.Color.Transparent;
            this.cmdOK.FontSize = 9F;
            this.cmdOK.ForeColor = System.Drawing.Color.White;
            this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdOK.Location = new System.Drawing.Point(17, 232);
            this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 10, 3);
            this.cmdOK.Name = "cmdOK";
            this.cmdOK.Size = new System.Drawing.Size(74, 28);
            this.cmdOK.TabIndex = 3;
            this.cmdOK.Text = "Accedi";
            this.cmdOK.UseVisualStyleBackColor = true;
            this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
            // 
            // cmdAnnulla
            // 
            this.cmdAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
            this.cmdAnnulla.FontSize = 9F;
            this.cmdAnnulla.ForeColor = System.Drawing.Color.White;
            this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdAnnulla.Location = new System.Drawing.Point(97, 232);
            this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(10, 3, 3, 3);
            this.cmdAnnulla.Name = "cmdAnnulla";
            this.cmdAnnulla.Size = new System.Drawing.Size(74, 28);
            this.cmdAnnulla.TabIndex = 4;
            this.cmdAnnulla.Text = "Annulla";
            this.cmdAnnulla.UseVisualStyleBackColor = true;
            this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
            // 
            // txtPassword
            // 
            this.txtPassword.BackColor = System.Drawing.Color.Transparent;
            this.txtPassword.ForeColor = System.Drawing.Color.Black;
            this.txtPassword.FunctionKey = System.Windows.Forms.Keys.Return;
            this.txtPassword.Location = new System.Drawing.Point(17, 178);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.PasswordChar = '•';
            this.txtPassword.Size = new System.Drawing.Size(154, 21);
            this.txtPassword.TabIndex = 1;
            this.txtPassword.TabStop = false;
            this.txtPassword.TextBoxLabel = "Password";
            this.txtPassword.TextCase = it.Soldevia.FX.Windows.Forms.eTextCase.Upper;
            this.txtPassword.UseAutomaticValidator = true;
            this.txtPassword.FunctionKeyPress += new it.Soldevia.FX.Windows.Forms.ThmTextBox.FunctionKeyEventHandler(this.txtPassword_FunctionKeyPress);
            // 
            // txtUser
            // 
            this.txtUser.BackColor = System.Drawing.Color.Transparent;
            this.txtUser.ForeColor = System.Drawing.Color.Black;
            this.txtUser.Location = new System.Drawing.Point(17, 154);
            this.txtUser.Name = "txtUser";
            this.txtUser.PasswordChar = '\0';
            this.txtUser.Size = new System.Drawing.Size(154, 21);
            this.txtUser.TabIndex = 0;
            this.txtUser.TabStop = false;
            this.txtUser.TextBoxLabel = "Utente";
            this.txtUser.TextCase = it.Soldevia.FX.Windows.Forms.eTextCase.Upper;
            this.txtUser.UseAutomaticValidator = true;
            // 
            // pnlLogin
            // 
            this.pnlLogin.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pnlLogin.Controls.Add(this.cmbDB);
            this.pnlLogin.Controls.Add(this.thmHtmlLabel1);
            this.pnlLogin.Controls.Add(this.txtPassword);
            this.pnlLogin.Controls.Add(this.cmdOK);
            this.pnlLogin.Controls.Add(this.cmdAnnulla);
            this.pnlLogin.Controls.Add(this.txtUser);
            this.pnlLogin.Location = new System.Drawing.Point(410, 0);
            this.pnlLogin.Name = "pnlLogin";
            this.pnlLogin.Size = new System.Drawing.Size(190, 350);
            this.pnlLogin.TabIndex = 4;
            // 
            // cmbDB
            // 
            this.cmbDB.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cmbDB.DropDownWidth = 154;
            this.cmbDB.FontSize = 8F;
            this.cmbDB.ItemHeight = 13;
            this.cmbDB.Location = new System.Drawing.Point(17, 202);
            this.cmbDB.Name = "cmbDB";
            this.cmbDB.ShowAddButton = false;
            this.cmbDB.Size = new System.Drawing.Size(154, 21);
            this.cmbDB.TabIndex = 2;
            this.cmbDB.UseDefaultHeight = true;
            this.cmbDB.KeyUp += new System.Windows.Forms.KeyEventHandler(this.cmbDB_KeyUp);
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
            this.thmHtmlLabel1.FontSize = 24F;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(17, 50);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new System.Drawing.Size(154, 60);
            this.thmHtmlLabel1.TabIndex = 4;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Login";
            // 
            // pnlImageLogin
            // 
            this.pnlImageLogin.BackColor = System.Drawing.Color.White;
            this.pnlImageLogin.Controls.Add(this.pnlLogin);
            this.pnlImageLogin.Location = new System.Drawing.Point(0, 0);
            this.pnlImageLogin.Name = "pnlImageLogin";
            this.pnlImageLogin.Size = new System.Drawing.Size(600, 350);
            this.pnlImageLogin.TabIndex = 5;
            // 
            // lblVersion
            // 
            this.lblVersion.BackColor = System.Drawing.Color.Transparent;
            this.lblVersion.FontSize = 7F;
            this.lblVersion.Location = new System.Drawing.Point(12, 322);
            this.lblVersion.Name = "lblVersion";
            this.lblVersion.Size = new System.Drawing.Size(108, 20);
            this.lblVersion.TabIndex = 6;
            this.lblVersion.TabStop = false;
            // 
            // timer1
            // 
            this.timer1.Interval = 2000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // timer2
            // 
            this.timer2.Interval = 30;
            this.timer2.Tick += new System.EventHandler(this.timer2_Tick);
            // 
            // SplashLoginForm
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(600, 350);
            this.ControlBox = false;
            this.Controls.Add(this.lblVersion);
            this.Controls.Add(this.pnlImageLogin);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SplashLoginForm";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "login";
            this.Load += new System.EventHandler(this.SplashLoginForm_Load);
            this.pnlLogin.ResumeLayout(false);
            this.pnlImageLogin.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        /// <summary>
        /// Each entry is a '|'-separated alternative connection: display name, provider assembly,
        /// server, DB, user, password.
        /// </summary>
        private static List<string> _ConnectionsString = new List<string>();

        public delegate void CheckLoginHandler(string username, string password, SplashLoginForm sender);

        /// <summary>
        /// The custom add/remove accessors store subscribers in this static delegate, which
        /// cmdOK_Click tests for null to choose between external and built-in credential checking.
        /// </summary>
        private static CheckLoginHandler _checkLoginHandler;
        /// <summary>
        /// Evento da definire con la form di Login
        /// </summary>
        public static event CheckLoginHandler CheckLogin
        {
            add { _checkLoginHandler += value; }
            remove { _checkLoginHandler -= value; }
        }


        /// <summary>
        /// Set only when the built-in check succeeds.
        /// </summary>
        public User _user = null;
        private Image ImageSplash;
        private Image ImageLogin;
        /// <summary>
        /// Shared connection, replaced when the user picks another database in the combo and copied
        /// to Main.IDP before each login check.
        /// </summary>
        public static IDataProvider IDP = null;
        /// <summary>
        /// Polled by LoginUser, which keeps looping while this stays true.
        /// </summary>
        public static bool IsVisible = false;
        public static XmlPropertyReader Config;

        /// <summary>
        /// Shake parameters: 6 outward moves of 4 pixels, alternating sides. _currentTickError is
        /// the offset applied on the current tick.
        /// </summary>
        private int _totTickError = 6;
        private int _countTickError = 0;
        private int _deltaTickError = 4;
        private int _currentTickError = 0;
        private static SplashLoginForm _form = null;
        private static int _totalFrame, _interval;
        private static string DALAssembly = null;
        private static string DALConnectionDB = null;
        private static string DALConnectionUser = null;
        private static string DALConnectionPassword = null;
        private static string DALConnectionServer = null;
        private static string DALConnectionName = null;
        /// <summary>
        /// Used by ConnectDALInternal when the configuration has no user or password.
        /// </summary>
        public static string DefaultUserDB;
        public static string DefaultUserDBPassword;


        public static void InizializeSplashLogin(Image imageSplash, Image imageLogin, XmlPropertyReader config)
        {
            // Default slide animation is 32 frames at an interval of 8.
            InizializeSplashLogin(imageSplash, imageLogin, config, 32, 8);
        }
        public static void InizializeSplashLogin(Image imageSplash, Image imageLogin, XmlPropertyReader config, int totalFrame, int interval)
        {
            Config = config;
            _totalFrame = totalFrame;
            _interval = interval;

            // The list is rebuilt before ReadConfig so that a repeated initialization does not add
            // entries twice. The combo is shown only if at least one alternative was found.
            _ConnectionsString = new List<string>();
            ReadConfig();
            _form = new SplashLoginForm(imageSplash, imageLogin, _ConnectionsString.Count > 0);
        }

        private static void ReadConfig()
        {
            try
            {
                // Reads DALConnectionsAlternative1, 2, 3 and so on, stopping at the first missing
                // or empty key. Any exception ends the scan but keeps the entries already read.
                int i = 1;
                string k = Config.Read("DALConnectionsAlternative" + i);
                while (!string.IsNullOrEmpty(k))
                {
                    _ConnectionsString.Add(k);

                    i++;
                    k = Config.Read("DALConnectionsAlternative" + i);
                }
            }
            catch { }
        }

        public static void CloseForm()
        {
            // Safe to call before initialization: with no form it does nothing.
            if (_form == null) return;
            _form.Close();
        }
        

        /// <summary>
        /// Gestisce i parametri di connessione al Provider del DB
        /// </summary>
        public static void ConnectDAL()
        {
            // After a first failure, with a provider already set, the stored DB name is cleared
            // and saved. The second attempt therefore goes through the frmConnection dialog. If
            // that also fails, the error is shown and the previous DB name is written back. If IDP
            // is null after the first failure, nothing more happens.
            if (!ConnectDALInternal())
            {
                if (IDP != null)
                {
                    string DALConnectionDB = Config.Read("DALConnectionDB");
                    Config.SetValue("DALConnectionDB", null);
                    Config.SaveXML();
                    if (!ConnectDALInternal())
                    {
                        if (IDP != null)
                            ThmMessageBox.Show(string.Format("<font color=red style=\" font-size: 12pt; \" ><b>Errore nella connessione al DB</b>" +
                            "\n" + IDP.LastError + "</font>"),
                            Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Exclamation);

                        Config.SetValue("DALConnectionDB", DALConnectionDB);
                        Config.SaveXML();
                    }
                }
            }
        }
        /// <summary>
        /// All DAL fields are re-read from the configuration on every call, so values saved by
        /// ConnectDAL take effect here. The provider is loaded from "&lt;DALAssembly&gt;.dll" as
        /// the type "&lt;DALAssembly&gt;.DataProvider".
        /// </summary>
        private static bool ConnectDALInternal()
        {
            DALAssembly = Config.Read("DALAssembly");
            DALConnectionDB = Config.Read("DALConnectionDB");
            DALConnectionUser = Config.Read("DALConnectionUser");
            DALConnectionPassword = Config.Read("DALConnectionPassword");
            DALConnectionServer = Config.Read("DALConnectionServer");
            DALConnectionName = Config.Read("DALConnectionName");

            // Without a provider assembly name there is nothing to load, so the call fails without
            // any message.
            if (string.IsNullOrEmpty(DALAssembly)) return false;

            if (string.IsNullOrEmpty(DALConnectionUser))
                DALConnectionUser = DefaultUserDB;

            if (string.IsNullOrEmpty(DALConnectionPassword))
                DALConnectionPassword = DefaultUserDBPassword;

            Assembly assemblyDALProvider = null;
            try
            {
                assemblyDALProvider = Assembly.LoadFrom(DALAssembly + ".dll");
            }
            catch
            {
                ThmMessageBox.Show(string.Format("Impossibile trovare la DLL\n{0}", DALAssembly + ".dll"), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Exclamation);
                return false;
            }

            Type typeIDP = assemblyDALProvider.GetType(DALAssembly + ".DataProvider");

            // With no DB configured, the connection dialog is shown. On OK, the connection values
            // found on IDP are saved to the configuration and true is returned without calling
            // IsConnect.
            if (string.IsNullOrEmpty(DALConnectionDB))
            {
                frmConnection f = new frmConnection(DALAssembly);
                if (f.ShowDialog() != DialogResult.OK)
                    return false;

                f.Close();
                Config.SetValue("DALConnectionDB", IDP.ConnectionDB);
                Config.SetValue("DALConnectionUser", IDP.ConnectionUser);
                Config.SetValue("DALConnectionPassword", IDP.ConnectionPassword);
                Config.SetValue("DALConnectionServer", IDP.ConnectionServer);
                Config.SaveXML();
                return true;
            }
            else
            {
                try
                {
                    // A new provider instance replaces IDP before connecting. Any exception while
                    // creating or connecting is shown as a message and reported as false.
                    IDP = (IDataProvider)Activator.CreateInstance(typeIDP);
                    IDP.ConnectionDB = DALConnectionDB;
                    IDP.ConnectionServer = DALConnectionServer;
                    IDP.ConnectionUser = DALConnectionUser;
                    IDP.ConnectionPassword = DALConnectionPassword;
                    IDP.ConnectDB();
                }
                catch
                {
                    ThmMessageBox.Show(string.Format("<font color=red style=\" font-size: 12pt; \" ><b>Impossibile connettersi al DB</b></font>" +
                                                        "\n \nProvider:  <b>{0}</b>\nDB:  <b>{1}</b>",
                        DALAssembly, DALConnectionDB), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Exclamation);

                    return false;
                }
                return IDP.IsConnect();
            }
        }


        /// <summary>
        /// Attiva la maschere di Login
        /// </summary>
        /// <param name="ProductName">Nome del prodotto</param>
        /// <param name="lblVersionForeColor">Colord del testo del num versione</param>
        /// <param name="lblVersionTextAlign">Allineamento del testo del num versione</param>
        /// <param name="lblVersionLocation">Posizione del testo del num esrsione</param>
        public static void StartSplash(Assembly assembly, string ProductName, Color lblVersionForeColor, ContentAlignment lblVersionTextAlign, Point lblVersionLocation)
        {
            // Returns silently if InizializeSplashLogin has not been called.
            if (_form == null) return;
            _form.lblVersion.ForeColor = lblVersionForeColor;
            _form.lblVersion.TextAlign = lblVersionTextAlign;
            _form.lblVersion.Location = lblVersionLocation;
            // The version label shows the given assembly's version, not the executing one. The
            // label is hidden again when timer1 fires.
            _form.lblVersion.Text = "ver. " + assembly.GetName().Version.ToString();
            _form.Text = ProductName;
            IsVisible = true;
            _form.Show();
        }

        /// <summary>
        /// Verifica utente e password
        /// </summary>
        public static bool LoginUser()
        {
            // Keeps the UI responsive while waiting. In this class IsVisible is cleared by a
            // successful built-in login or by Annulla. The result is OK only if the form's
            // DialogResult was set to OK.
            while (IsVisible)
            {
                System.Windows.Forms.Application.DoEvents();
            }
            return _form.DialogResult == System.Windows.Forms.DialogResult.OK;
        }









        public SplashLoginForm(Image imageSplash, Image imageLogin, bool showComboConnection)
        {
            InitializeComponent();

            // Panel and title colours come from the current theme's "Main" and "HighlightText"
            // entries, which must exist.
            this.pnlLogin.BackColor = (Color)ThemeManager.Current.Colors["Main"];
            this.thmHtmlLabel1.ForeColor = (Color)ThemeManager.Current.Colors["HighlightText"];


            // With no alternative connections the combo is hidden, and both buttons move up to its
            // Top + 8 (202 + 8 = 210).
            if (!showComboConnection)
            {
                this.cmbDB.Visible = false;
                cmdOK.Top = cmbDB.Top + 8;
                cmdAnnulla.Top = cmbDB.Top + 8;
            }
            else
                LoadConfigDB();

            // The login panel stays hidden during the splash phase. timer1_Tick reveals it.
            pnlImageLogin.Visible = false;
            this.Icon = ExtractApplicationIcon();
            this.TopLevel = true;
            ImageSplash = imageSplash;
            ImageLogin = imageLogin;
            this.BackgroundImage = imageSplash;
            pnlImageLogin.BackgroundImage = imageLogin;
        }

        /// <summary>
        /// Index 0 is always the connection from the main configuration, labelled "Default" when it
        /// has no name. Index i &gt; 0 matches _ConnectionsString[i - 1], a mapping cmdOK_Click
        /// depends on.
        /// </summary>
        private void LoadConfigDB()
        {
            DALConnectionName = Config.Read("DALConnectionName");
            if (string.IsNullOrEmpty(DALConnectionName))
                cmbDB.Items.Add("Default");
            else
                cmbDB.Items.Add(DALConnectionName);

            foreach (string s in _ConnectionsString)
            {
                string[] split = s.Split('|');
                if (split.Length > 0)
                {
                    cmbDB.Items.Add(split[0]);
                }
            }
            cmbDB.SelectedIndex = 0;
        }

        private static Icon ExtractApplicationIcon()
        {
            try
            {
                // Any failure to read the executable's icon leaves the form with a null icon.
                Icon extractedIcon = Icon.ExtractAssociatedIcon(Application.ExecutablePath);
                return extractedIcon;
            }
            catch
            {
            }
            return null;
        }
        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Empty user or password, or no connected provider, ends the attempt with no message.
            if (txtUser.Text == "") return;
            if (txtPassword.Text == "") return;
            if (IDP == null) return;
            if (cmbDB.Visible)
            {
                // An alternative entry is connected first. The current IDP is closed and replaced
                // only after the new one reports connected. Selecting Default closes IDP and
                // rebuilds it from the main configuration.
                if (cmbDB.SelectedIndex > 0)
                {
                    IDataProvider idp = ConnectDALAlternative(_ConnectionsString[cmbDB.SelectedIndex - 1]);
                    if (idp == null || !idp.IsConnect())
                    {
                        ThmMessageBox.Show(string.Format("<font color=red style=\" font-size: 12pt; \" ><b>Impossibile connettersi al DB</b></font>" +
                                                        "\nDB:  <b>{0}</b>", cmbDB.Text), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Exclamation);
                        return;
                    }

                    if (IDP != null)
                        IDP.Close();
                    IDP = idp;
                }
                else
                {
                    if (IDP != null)
                        IDP.Close();
                    ConnectDALInternal();
                }

            }

            // The application-wide Main.IDP must point at the chosen connection before users are
            // searched.
            Main.IDP = IDP;

            // Se mancato il chekloginhandler allora cerco l'utente in forma standard
            if (_checkLoginHandler == null)
            {
                User l_user = Main.FindUser(txtUser.Text);
                if (l_user == null)
                {
                    ThmMessageBox.Show("Utente inesistente", this.Text);
                }
                else
                {
                    // Both sides are upper-cased, so the comparison ignores case. The text boxes
                    // already force upper case on input.
                    if (l_user.Password.ToUpper() != txtPassword.Text.ToUpper())
                    {
                        ThmMessageBox.Show("Password errata", this.Text);
                    }
                    else
                    {
                        // A user without a role is refused even with a correct password.
                        if (l_user.IdRole == null)
                        {
                            ThmMessageBox.Show("Utente non abilitato", this.Text);
                        }
                        else
                        {
                            _user = l_user;
                            // Memorizzo l'utente corrente
                            Main.CurrentUser = IDP.Read<User>(_user.Id, CascadeType.AllObjectWithNoRecursion, true);
                            DialogResult = DialogResult.OK;
                            IsVisible = false;
                        }
                    }
                }
            }
            // altrimenti uso il checkloginhandler definito nella form di login
            else
            {
                // The handler receives this form and decides the outcome by setting DialogResult.
                // Any result other than OK triggers the shake.
                _checkLoginHandler.Invoke(this.txtUser.Text, this.txtPassword.Text, this);
                if (this.DialogResult != DialogResult.OK)
                {
                    StartErrorAnimation();
                }
            }
        }

        private IDataProvider ConnectDALAlternative(string connectionString)
        {
            if (string.IsNullOrEmpty(connectionString)) return null;
            // Expects at least six fields. For "Test|MyDal|srv|db|usr|pwd", MyDal.dll is loaded
            // and MyDal.DataProvider is connected to server srv, database db. A failure to load or
            // connect returns null.
            string[] split = connectionString.Split('|');
            if (split.Length == 0) return null;

            IDataProvider idp = null;
            Assembly assemblyDALProvider = null;
            try
            {
                assemblyDALProvider = Assembly.LoadFrom(split[1] + ".dll");
            }
            catch
            {
                return null;
            }

            Type typeIDP = assemblyDALProvider.GetType(split[1] + ".DataProvider");

            try
            {
                idp = (IDataProvider)Activator.CreateInstance(typeIDP);
                idp.ConnectionServer = split[2];
                idp.ConnectionDB = split[3];
                idp.ConnectionUser = split[4];
                idp.ConnectionPassword = split[5];
                idp.ConnectDB();
            }
            catch
            {
                return null;
            }
            return idp;
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            // IsVisible is cleared last so that LoginUser sees the Cancel result once it stops
            // looping.
            DialogResult = DialogResult.Cancel;
            this.Close();
            SplashLoginForm.IsVisible = false;
        }

        private void txtPassword_FunctionKeyPress()
        {
            // txtPassword's FunctionKey is Return, so pressing Enter in the password box submits
            // like Accedi.
            cmdOK_Click(null, null);
        }

        private void SplashLoginForm_Load(object sender, EventArgs e)
        {
            // Starts the two-second splash phase.
            timer1.Enabled = true;
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            timer1.Enabled = false;
            lblVersion.Visible = false;
            // On Windows versions below major 6 the panel appears in place. Otherwise it starts
            // one panel width to the left (-600) and slides linearly to Left = 0 over _totalFrame
            // frames.
            if (System.Environment.OSVersion.Version.Major < 6)
            {
                pnlImageLogin.Left = 0;
                pnlImageLogin.Visible = true;
            }
            else
            {
                pnlImageLogin.Left = -1 * pnlImageLogin.Width;
                pnlImageLogin.Visible = true;
                Transition t = new Transition(new TransitionType_Linear(_totalFrame, _interval));
                t.add(pnlImageLogin, "Left", 0);
                t.run();
            }
            this.txtUser.Focus();
        }

        private void cmbDB_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
            {
                cmdOK_Click(null, null);
            }
        }

        private int _leftForm = 0;
        public void StartErrorAnimation()
        {
            // The current Left is saved as the rest position the shake returns to.
            this.StartPosition = FormStartPosition.Manual;
            _leftForm = this.Left;
            timer2.Start();
        }

        private void timer2_Tick(object sender, System.EventArgs e)
        {
            // Odd ticks move the form by the delta and count one move. Even ticks return it to
            // rest and flip the sign. With delta 4 the offsets are +4, 0, -4, 0, and so on. The
            // sixth move falls on tick 11, about 330 ms, where the form is put back and the
            // counters reset. The sign is reset to positive for the next shake.
            if (_currentTickError == 0)
            {
                _currentTickError = _deltaTickError;
                _countTickError++;
            }
            else
            {
                _currentTickError = 0;
                _deltaTickError *= -1;
            }
            Left = _leftForm + _currentTickError;
            if (_countTickError == _totTickError)
            {
                Left = _leftForm;
                timer2.Stop();
                txtUser.Focus();
                _deltaTickError = Math.Abs(_deltaTickError);
                _currentTickError = 0;
                _countTickError = 0;
            }
        }
    }
}
