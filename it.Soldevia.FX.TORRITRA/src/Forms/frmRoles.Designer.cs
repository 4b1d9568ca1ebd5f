namespace it.Soldevia.FX.TORRITRA.Forms
{
    partial class frmRoles
    {
        private it.Soldevia.FX.Windows.Forms.ThmCustomListBox lstRole;
        private it.Soldevia.FX.Windows.Forms.ThmPanel thmPanel1;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdRoleEdit;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdRoleDelete;
        private it.Soldevia.FX.Windows.Forms.ThmButton cmdRoleAdd;
        private it.Soldevia.FX.Windows.Forms.ThmToolTip ttBtn;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.lstRole = new it.Soldevia.FX.Windows.Forms.ThmCustomListBox();
            this.thmPanel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
            this.ttBtn = new it.Soldevia.FX.Windows.Forms.ThmToolTip(this.components);
            this.cmdRoleEdit = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdRoleDelete = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.cmdRoleAdd = new it.Soldevia.FX.Windows.Forms.ThmButton();
            this.thmPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // lstRole
            // 
            this.lstRole.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.lstRole.BackColor = System.Drawing.Color.White;
            this.lstRole.IntegralHeight = false;
            this.lstRole.ItemHeight = 17;
            this.lstRole.Location = new System.Drawing.Point(12, 66);
            this.lstRole.Name = "lstRole";
            this.lstRole.Size = new System.Drawing.Size(301, 319);
            this.lstRole.Sorted = true;
            this.lstRole.Spacing = 4;
            this.lstRole.TabIndex = 0;
            this.lstRole.DoubleClick += new System.EventHandler(this.lstRole_DoubleClick);
            // 
            // thmPanel1
            // 
            this.thmPanel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.thmPanel1.BackColor = System.Drawing.Color.Transparent;
            this.thmPanel1.Controls.Add(this.cmdRoleEdit);
            this.thmPanel1.Controls.Add(this.cmdRoleDelete);
            this.thmPanel1.Controls.Add(this.cmdRoleAdd);
            this.thmPanel1.Location = new System.Drawing.Point(12, 6);
            this.thmPanel1.Name = "thmPanel1";
            this.thmPanel1.Padding = new System.Windows.Forms.Padding(3);
            this.thmPanel1.Size = new System.Drawing.Size(301, 54);
            this.thmPanel1.TabIndex = 1;
            this.thmPanel1.Text = "thmPanel1";
            // 
            // ttBtn
            // 
            this.ttBtn.AutoPopDelay = 5000;
            this.ttBtn.InitialDelay = 500;
            this.ttBtn.ReshowDelay = 100;
            // 
            // cmdRoleEdit
            // 
            this.cmdRoleEdit.BackColor = System.Drawing.Color.Transparent;
            this.cmdRoleEdit.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRoleEdit.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Role_edit32BN;
            this.cmdRoleEdit.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRoleEdit.Location = new System.Drawing.Point(54, 5);
            this.cmdRoleEdit.Name = "cmdRoleEdit";
            this.cmdRoleEdit.Size = new System.Drawing.Size(44, 44);
            this.cmdRoleEdit.TabIndex = 2;
            this.cmdRoleEdit.UseVisualStyleBackColor = true;
            this.cmdRoleEdit.Click += new System.EventHandler(this.cmdRoleEdit_Click);
            // 
            // cmdRoleDelete
            // 
            this.cmdRoleDelete.BackColor = System.Drawing.Color.Transparent;
            this.cmdRoleDelete.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRoleDelete.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Role_delete32BN;
            this.cmdRoleDelete.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRoleDelete.Location = new System.Drawing.Point(104, 4);
            this.cmdRoleDelete.Name = "cmdRoleDelete";
            this.cmdRoleDelete.Size = new System.Drawing.Size(44, 44);
            this.cmdRoleDelete.TabIndex = 1;
            this.cmdRoleDelete.UseVisualStyleBackColor = true;
            this.cmdRoleDelete.Click += new System.EventHandler(this.cmdRoleDelete_Click);
            // 
            // cmdRoleAdd
            // 
            this.cmdRoleAdd.BackColor = System.Drawing.Color.Transparent;
            this.cmdRoleAdd.ForeColor = System.Drawing.SystemColors.ControlText;
            this.cmdRoleAdd.Image = global::it.Soldevia.FX.TORRITRA.Properties.Resources.Role_add32BN;
            this.cmdRoleAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.cmdRoleAdd.Location = new System.Drawing.Point(4, 4);
            this.cmdRoleAdd.Name = "cmdRoleAdd";
            this.cmdRoleAdd.Size = new System.Drawing.Size(44, 44);
            this.cmdRoleAdd.TabIndex = 0;
            this.cmdRoleAdd.UseVisualStyleBackColor = true;
            this.cmdRoleAdd.Click += new System.EventHandler(this.cmdRoleAdd_Click);
            // 
            // frmRoles
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(323, 397);
            this.Controls.Add(this.thmPanel1);
            this.Controls.Add(this.lstRole);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmRoles";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Tag = "Ruoli";
            this.Text = "Ruoli";
            this.TextHtml = "Ruoli";
            this.thmPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
