/*
 * Edits a Mark: LoadDalItem binds a new or existing mark to the binding source, so the note box
 * edits its Note property and the label shows its shape as HTML. The position button hides the
 * form while a point is picked on the map and stores it as the mark's shape. Closing saves the
 * current project's XML, and the navigation button passes the mark on and closes the form, which
 * also triggers that save.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL.Language;
using it.Soldevia.FX.Geo;

namespace Nettuno2KBLL.Forms
{
  public class FormMark : ThmForm, IFormDalItem
  {
    public FormMark()
    {
      InitializeComponent();
      InitLanguage();
    }

    private void InitLanguage()
    {
      Text = LanguageStrings.FormMark_Text;
      TextHtml = LanguageStrings.FormMark_Text;
      thmGroupPanel1.Text = LanguageStrings.FormMark_thmGroupPanel1;
      thmGroupPanel2.Text = LanguageStrings.FormMark_thmGroupPanel2;
      btnOpenNavigation.Text = LanguageStrings.FormMark_btnOpenNavigation;
    }

    Mark _item = null;

    /// <summary>
    /// Must run before the buttons are used, since their handlers read _item. A null item starts a
    /// new Mark; any other item is cast to Mark and has RegisterEdit set.
    /// </summary>
    public void LoadDalItem(it.Soldevia.FX.DAL.IDalItem item)
    {
      if (item == null)
      {
        _item = new Mark();
      }
      else
      {
        _item = (Mark)item;
        _item.RegisterEdit = true;
      }
      bindingDAL.Add(_item);
      UpdateHtmlLabel();
    }

    public IDalItem CurrentItem
    {
      get { return _item; }
    }

    bool mReadOnly = false;

    public bool ReadOnly
    {
      get { return mReadOnly; }
      set
      {
        if (mReadOnly == value) return;
        mReadOnly = value;
      }
    }

    private void FormMark_FormClosing(object sender, FormClosingEventArgs e)
    {
      if (Main.CurrentProject != null) Main.CurrentProject.SaveXML();
    }

    #region Geometry

    private void btnNewGeometry_Click(object sender, EventArgs e)
    {
      StartPosition = FormStartPosition.Manual;
      // The form is hidden while DrawPoint runs and shown again whatever it returns.
      Visible = false;
      it.Soldevia.FX.Geo.Geometries.GeoPoint g = (it.Soldevia.FX.Geo.Geometries.GeoPoint)RendererN2KObjects.GeoController.DrawPoint();
      
      Visible = true;
      // A null result means no point was picked, and the current shape is left unchanged.
      if (g == null) return;
      _item.Shape = g;
      UpdateHtmlLabel();
      RendererN2KObjects.GeoController.RepaintView();
    }

    private void UpdateHtmlLabel()
    {
      lblNodo.Text = _item.HtmlShape();
    }

    #endregion

    private void btnOpenNavigation_Click(object sender, EventArgs e)
    {
      // The navigation window is owned by this form's owner, or by its MDI parent when it has
      // none.
      Main.OpenNavigationWayPoint(_item, Owner == null ? MdiParent : Owner);
      Close();
    }

    #region Component Designer generated code

    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    private BindingSource bindingDAL;
    private ThmTextBox txtNote;
    private ThmGroupPanel thmGroupPanel1;
    private ThmGroupPanel thmGroupPanel2;
    private ThmButtonStandard btnNewGeometry;
    private ThmHtmlLabel lblNodo;
    private ThmButton btnOpenNavigation;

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

    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.txtNote = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
      this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
      this.thmGroupPanel1 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
      this.btnOpenNavigation = new it.Soldevia.FX.Windows.Forms.ThmButton();
      this.thmGroupPanel2 = new it.Soldevia.FX.Windows.Forms.ThmGroupPanel();
      this.btnNewGeometry = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.lblNodo = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
      this.thmGroupPanel1.SuspendLayout();
      this.thmGroupPanel2.SuspendLayout();
      this.SuspendLayout();
      // 
      // txtNote
      // 
      this.txtNote.BackColor = System.Drawing.Color.Transparent;
      this.txtNote.DataBindings.Add(new System.Windows.Forms.Binding("Text", this.bindingDAL, "Note", true));
      this.txtNote.DefaultHeight = false;
      this.txtNote.FontSize = 11F;
      this.txtNote.ForeColor = System.Drawing.Color.Black;
      this.txtNote.Location = new System.Drawing.Point(5, 31);
      this.txtNote.Multiline = true;
      this.txtNote.Name = "txtNote";
      this.txtNote.PasswordChar = '\0';
      this.txtNote.Size = new System.Drawing.Size(336, 105);
      this.txtNote.TabIndex = 0;
      this.txtNote.TabStop = false;
      this.txtNote.UseAutomaticValidator = true;
      // 
      // bindingDAL
      // 
      this.bindingDAL.DataSource = typeof(Mark);
      // 
      // thmGroupPanel1
      // 
      this.thmGroupPanel1.BackColor = System.Drawing.Color.Transparent;
      this.thmGroupPanel1.Controls.Add(this.btnOpenNavigation);
      this.thmGroupPanel1.Controls.Add(this.txtNote);
      this.thmGroupPanel1.ForeColor = System.Drawing.Color.Black;
      this.thmGroupPanel1.Image = null;
      this.thmGroupPanel1.Location = new System.Drawing.Point(9, 7);
      this.thmGroupPanel1.Name = "thmGroupPanel1";
      this.thmGroupPanel1.Padding = new System.Windows.Forms.Padding(3);
      this.thmGroupPanel1.ShowButton = false;
      this.thmGroupPanel1.Size = new System.Drawing.Size(348, 175);
      this.thmGroupPanel1.TabIndex = 8;
      this.thmGroupPanel1.Text = "Descrizione";
      // 
      // btnOpenNavigation
      // 
      this.btnOpenNavigation.BackColor = System.Drawing.Color.Transparent;
      this.btnOpenNavigation.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnOpenNavigation.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.btnOpenNavigation.Location = new System.Drawing.Point(5, 142);
      this.btnOpenNavigation.Name = "btnOpenNavigation";
      this.btnOpenNavigation.Size = new System.Drawing.Size(180, 23);
      this.btnOpenNavigation.TabIndex = 1;
      this.btnOpenNavigation.Text = "Avvia Navigazione";
      this.btnOpenNavigation.UseVisualStyleBackColor = true;
      this.btnOpenNavigation.Click += new System.EventHandler(this.btnOpenNavigation_Click);
      // 
      // thmGroupPanel2
      // 
      this.thmGroupPanel2.BackColor = System.Drawing.Color.Transparent;
      this.thmGroupPanel2.Controls.Add(this.btnNewGeometry);
      this.thmGroupPanel2.Controls.Add(this.lblNodo);
      this.thmGroupPanel2.ForeColor = System.Drawing.Color.Black;
      this.thmGroupPanel2.Image = null;
      this.thmGroupPanel2.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
      this.thmGroupPanel2.Location = new System.Drawing.Point(9, 188);
      this.thmGroupPanel2.Name = "thmGroupPanel2";
      this.thmGroupPanel2.Padding = new System.Windows.Forms.Padding(3);
      this.thmGroupPanel2.ShowButton = false;
      this.thmGroupPanel2.Size = new System.Drawing.Size(348, 57);
      this.thmGroupPanel2.TabIndex = 51;
      this.thmGroupPanel2.Text = "<b>Posizione</b>";
      // 
      // btnNewGeometry
      // 
      this.btnNewGeometry.BackColor = System.Drawing.Color.Transparent;
      this.btnNewGeometry.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnNewGeometry.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.btnNewGeometry.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Edit;
      this.btnNewGeometry.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Size16;
      this.btnNewGeometry.Location = new System.Drawing.Point(5, 28);
      this.btnNewGeometry.Name = "btnNewGeometry";
      this.btnNewGeometry.Size = new System.Drawing.Size(24, 24);
      this.btnNewGeometry.TabIndex = 4;
      this.btnNewGeometry.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.btnNewGeometry.UseVisualStyleBackColor = true;
      this.btnNewGeometry.Click += new System.EventHandler(this.btnNewGeometry_Click);
      // 
      // lblNodo
      // 
      this.lblNodo.BackColor = System.Drawing.Color.Transparent;
      this.lblNodo.Location = new System.Drawing.Point(36, 28);
      this.lblNodo.Name = "lblNodo";
      this.lblNodo.Size = new System.Drawing.Size(303, 24);
      this.lblNodo.TabIndex = 3;
      this.lblNodo.TabStop = false;
      this.lblNodo.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // FormMark
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(366, 257);
      this.Controls.Add(this.thmGroupPanel2);
      this.Controls.Add(this.thmGroupPanel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormMark";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Tag = "Segnalazione";
      this.Text = "Segnalazione";
      this.TextHtml = "Segnalazione";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormMark_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
      this.thmGroupPanel1.ResumeLayout(false);
      this.thmGroupPanel2.ResumeLayout(false);
      this.ResumeLayout(false);
    }

    #endregion

  }
}
