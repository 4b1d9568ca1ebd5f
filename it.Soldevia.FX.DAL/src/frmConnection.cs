/*
 * Builds a dialog that collects server, database, user and password, then loads the provider
 * assembly named at construction, creates its DataProvider type and connects it. The caller type
 * is captured once in the constructor and used later by the OK handler. On success the provider
 * goes into that type's public static IDP field. Any error shows a message and keeps the dialog
 * open; only a connected provider closes it with DialogResult.OK.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Asks for the database of a provider assembly, connects it and hands the connected provider
    /// to the static IDP field of the class that opened the dialog.
    /// </summary>
    public class frmConnection : Form
    {
        private string mAssemblyName;
        private Type mCaller;
        private TextBox txtServer = new TextBox();
        private TextBox txtDB = new TextBox();
        private TextBox txtUser = new TextBox();
        private TextBox txtPassword = new TextBox();

        /// <summary>
        /// NoInlining keeps this constructor as its own stack frame, so StackFrame(1) below is the
        /// method that called it and mCaller is that method's declaring type.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public frmConnection(string assemblyName)
        {
            mAssemblyName = assemblyName;
            mCaller = new StackFrame(1).GetMethod().DeclaringType;

            this.Text = "Connessione al DB";
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.ClientSize = new Size(320, 170);
            string[] labels = new string[] { "Server", "Database", "Utente", "Password" };
            TextBox[] boxes = new TextBox[] { txtServer, txtDB, txtUser, txtPassword };
            // Each row sits 30 pixels below the previous one, with the label 3 pixels lower than
            // its box so the text lines up: row 3 (Password) puts the box at y 100 and the label
            // at y 103.
            for (int i = 0; i < boxes.Length; i++)
            {
                Label lbl = new Label();
                lbl.Text = labels[i];
                lbl.SetBounds(10, 13 + i * 30, 80, 20);
                boxes[i].SetBounds(95, 10 + i * 30, 215, 20);
                this.Controls.Add(lbl);
                this.Controls.Add(boxes[i]);
            }
            txtPassword.UseSystemPasswordChar = true;
            Button cmdOK = new Button();
            cmdOK.Text = "OK";
            cmdOK.SetBounds(150, 135, 75, 25);
            cmdOK.Click += new EventHandler(cmdOK_Click);
            Button cmdAnnulla = new Button();
            cmdAnnulla.Text = "Annulla";
            cmdAnnulla.DialogResult = DialogResult.Cancel;
            cmdAnnulla.SetBounds(235, 135, 75, 25);
            this.Controls.Add(cmdOK);
            this.Controls.Add(cmdAnnulla);
            this.AcceptButton = cmdOK;
            this.CancelButton = cmdAnnulla;
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            IDataProvider idp;
            try
            {
                Assembly ass = Assembly.LoadFrom(mAssemblyName + ".dll");
                // The provider type must be named after the assembly plus ".DataProvider"; a
                // failure while loading, creating or connecting is shown in the catch below and
                // leaves the dialog open.
                idp = (IDataProvider)Activator.CreateInstance(ass.GetType(mAssemblyName + ".DataProvider"));
                idp.ConnectionServer = txtServer.Text;
                idp.ConnectionDB = txtDB.Text;
                idp.ConnectionUser = txtUser.Text;
                idp.ConnectionPassword = txtPassword.Text;
                idp.ConnectDB();
            }
            catch (Exception ex)
            {
                MessageBox.Show(this, ex.Message, this.Text);
                return;
            }
            if (!idp.IsConnect())
            {
                MessageBox.Show(this, idp.LastError, this.Text);
                return;
            }
            // If the caller type has no public static IDP field, the provider is stored nowhere,
            // but the dialog still closes with OK.
            FieldInfo fIDP = mCaller == null ? null : mCaller.GetField("IDP", BindingFlags.Static | BindingFlags.Public);
            if (fIDP != null)
                fIDP.SetValue(null, idp);
            this.DialogResult = DialogResult.OK;
        }
    }
}
