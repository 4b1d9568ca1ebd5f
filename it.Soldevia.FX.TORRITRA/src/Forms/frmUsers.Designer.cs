namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class frmUsers
    {
        /// <summary>
        /// Variabile di progettazione necessaria.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Liberare le risorse in uso.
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
            this.lstUser = new it.Soldevia.FX.Windows.Forms.ThmCustomListBox();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.cmdUserEdit = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdUserDelete = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdUserAdd = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.thmPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstUser
            // 
            this.lstUser.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstUser.BackColor = System.Drawing.Color.White;
            this.lstUser.IntegralHeight = false;
            this.lstUser.ItemHeight = 17;
            this.lstUser.Location = new System.Drawing.Point(12, 66);
            this.lstUser.Name = "lstUser";
            this.lstUser.Size = new System.Drawing.Size(301, 319);
            this.lstUser.Sorted = true;
            this.lstUser.Spacing = 4;
            this.lstUser.TabIndex = 0;
            this.lstUser.DoubleClick += new System.EventHandler(this.lstUser_DoubleClick);
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.cmdUserEdit);
            this.thmPanel1.Controls.Add(this.cmdUserDelete);
            this.thmPanel1.Controls.Add(this.cmdUserAdd);
            this.thmPanel1.Location = new System.Drawing.Point(12, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(301, 54);
            this.thmPanel1.TabIndex = 1;
            this.thmPanel1.Text = "thmPanel1";
            // 
            // cmdUserEdit
            // 
            this.cmdUserEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdUserEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdUserEdit.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.User_Modify;
            this.cmdUserEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdUserEdit.Location = new System.Drawing.Point(54, 5);
            this.cmdUserEdit.Name = "cmdUserEdit";
            this.cmdUserEdit.Size = new System.Drawing.Size(44, 44);
            this.cmdUserEdit.TabIndex = 2;
            this.cmdUserEdit.UseVisualStyleBackColor = true;
            this.cmdUserEdit.Click += new System.EventHandler(this.cmdUserEdit_Click);
            // 
            // cmdUserDelete
            // 
            this.cmdUserDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdUserDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdUserDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.User_Delete;
            this.cmdUserDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdUserDelete.Location = new System.Drawing.Point(104, 4);
            this.cmdUserDelete.Name = "cmdUserDelete";
            this.cmdUserDelete.Size = new System.Drawing.Size(44, 44);
            this.cmdUserDelete.TabIndex = 1;
            this.cmdUserDelete.UseVisualStyleBackColor = true;
            this.cmdUserDelete.Click += new System.EventHandler(this.cmdUserDelete_Click);
            // 
            // cmdUserAdd
            // 
            this.cmdUserAdd.BackColor = System.Drawing.Color.Transparent;
            this.cmdUserAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdUserAdd.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.User_Add;
            this.cmdUserAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdUserAdd.Location = new System.Drawing.Point(4, 4);
            this.cmdUserAdd.Name = "cmdUserAdd";
            this.cmdUserAdd.Size = new System.Drawing.Size(44, 44);
            this.cmdUserAdd.TabIndex = 0;
            this.cmdUserAdd.UseVisualStyleBackColor = true;
            this.cmdUserAdd.Click += new System.EventHandler(this.cmdUserAdd_Click);
            // 
            // frmUsers
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 397);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.lstUser);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmUsers";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Utenti";
            this.Text = "Utenti";
            this.TextHtml = "Utenti";
            this.thmPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private Windows.Forms.ThmCustomListBox lstUser;
        private Windows.Forms.ThmPanel thmPanel1;
        private Windows.Forms.ThmButton cmdUserEdit;
        private Windows.Forms.ThmButton cmdUserDelete;
        private Windows.Forms.ThmButton cmdUserAdd;
    }
}
