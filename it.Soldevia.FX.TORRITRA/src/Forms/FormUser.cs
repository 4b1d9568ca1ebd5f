/*
 * Edits one User record in a dialog. LoadDalItem binds the given item, or a new User when the item
 * is not a User, to the binding source, so it must run before OK is pressed. OK checks validity
 * and rejects a new or renamed user name that FindUser already finds. It then either returns OK to
 * a modal caller without saving or saves and closes. The role is picked from a menu that is built
 * from the data provider on first use.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms;


namespace it.Soldevia.FX.TORRITRA.Forms
{
  public partial class FormUser : ThmForm, IFormDalItem
  {


    public FormUser()
    {
      InitializeComponent();
    }
    private User _item;
    /// <summary>
    /// Set only when an existing User is loaded; OK compares it with the typed name so an unchanged
    /// name skips the duplicate lookup.
    /// </summary>
    private string _oldname;

    public void LoadDalItem(IDalItem item)
    {
      _item = item as User;
      if (_item == null)
        _item = new User();
      else
      {
        _oldname = _item.UserName;
      }
      // The name and password boxes are bound through bindingSource1, so their edits reach _item
      // on validation.
      bindingSource1.Add(_item);
      if (_item.Role != null) thlRole.Text = "<b>" + _item.Role.ToString() + "</b>";
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
      if (_item.IsValidEntity() == false) return;
      User usr;
      // A null Id is treated as a new record, so its name is always checked for duplicates.
      if (_item.Id == null)
      {
        usr = Main.FindUser(tbUserName.Text);
        if (usr != null)
        {
          ThmMessageBox.Show("<B>Utente già inserito </B>", System.Windows.Forms.Application.ProductName);
          return;
        }
      }
      else if (this._oldname != this.tbUserName.Text)
      {
        usr = Main.FindUser(tbUserName.Text);
        if (usr != null)
        {
          ThmMessageBox.Show("<B>Utente già inserito </B>", System.Windows.Forms.Application.ProductName);
          return;
        }
      } 

      // When modal, nothing is saved here; only the non-modal path calls Save.
      if (this.Modal)
      {
        this.DialogResult = DialogResult.OK;
        this.Close();
      }
      else
      {
        _item.Save();
        this.Close();
      }
    }
    private void cmdAnnulla_Click(object sender, EventArgs e)
    {
      if (this.Modal)
      {
        this.DialogResult = DialogResult.Cancel;
        this.Close();
      }
      else
      {
        this.Close();
      }
    }


    #region IFormDalItem Members

    public IDalItem CurrentItem
    {
      get { return _item; }
    }


    private Boolean mReadOnly = false;
    public Boolean ReadOnly
    {
      get { return mReadOnly; }
      set
      {
        if (mReadOnly == value) return;
        mReadOnly = value;
      }
    }
    #endregion

    private void txtPassword_FunctionKeyPress()
    {
      // Return in the password box acts as OK; the handler never reads sender or e, so nulls are
      // fine.
      cmdOK_Click(null, null);
    }

 
    private void cmdSelectRole_Click(object sender, EventArgs e)
    {
      // The menu is filled once; later clicks reuse the items already built.
      if (mnuRole.Items.Count == 0)
      {
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.WaitCursor;
        List<Role> list = new List<Role>();
        Main.IDP.ReadList<Role>(list, CascadeType.None, false);
        foreach (Role  item in list)
        {
          System.Windows.Forms.ToolStripMenuItem tli = new System.Windows.Forms.ToolStripMenuItem();
          tli.Font = new System.Drawing.Font("Tahoma", 11F, FontStyle.Bold, GraphicsUnit.Point, ((byte)(0)));
          tli.Text = item.Description;
          tli.Tag = item.Id;
          tli.Click += new System.EventHandler(mnuRoleItem_Click);
          mnuRole.Items.Add(tli);
        }
        System.Windows.Forms.Cursor.Current = System.Windows.Forms.Cursors.Default;
      }
      // With exactly one role, it is applied directly without opening the menu.
      if (mnuRole.Items.Count == 1)
        mnuRoleItem_Click(mnuRole.Items[0], null);
      else
        mnuRole.Show(cmdSelectRole, new System.Drawing.Point(0, cmdSelectRole.Height));
    }

    private void mnuRoleItem_Click(object sender, System.EventArgs e)
    {
      if (sender is System.Windows.Forms.ToolStripMenuItem)
      {
        if (((System.Windows.Forms.ToolStripMenuItem)sender).Tag != null)
        {
          // Tag holds the role Id; a null read leaves the current role unchanged.
          Role osp = Main.IDP.Read<Role>(((System.Windows.Forms.ToolStripMenuItem)sender).Tag.ToString());
          if (osp != null)
          {
            ((User)bindingSource1.Current).Role = osp;
            thlRole.Text = "<b>" + osp.ToString() + "</b>";
          }
        }
      }
    }

    private void cmdDeleteRole_Click(object sender, EventArgs e)
    {
      ((User)bindingSource1.Current).Role = null;
      thlRole.Text = null;
    }
  }
}
