/*
 * Lets the user draw a polyline on the map and builds parallel copies of it, offset to the left or
 * right by a fixed spacing, which the caller reads through Routes. btnDrawLine_Click stores the
 * drawn line in mLine, and GenerateRoutes rebuilds _Routes from mLine and the three inputs. The
 * count, spacing and side controls each rerun GenerateRoutes, and UpdateTemporaryDrawItem mirrors
 * mLine and _Routes as temporary map items. Those items are tracked in mDrawLine and mDrawRoutes,
 * so FormGenerateRoutes_FormClosing can remove them by ID.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Algorithm = it.Soldevia.FX.Geo.Algorithm;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.Geometries.Utilities;
using S2K = it.Soldevia.FX.TORRITRA;
using GUI = it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Windows.Forms;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Forms
{
  public class FormGenerateRoutes : ThmForm
  {
    /// <summary>
    /// Created on the first successful draw and reshaped on later ones. It stays null if no line
    /// was ever drawn.
    /// </summary>
    private TempDrawItem mDrawLine;
    /// <summary>
    /// Stays null until a drawing completes, and GenerateRoutes returns early while it is null.
    /// </summary>
    private Geometry mLine;
    /// <summary>
    /// Holds one item per geometry in _Routes as of the last UpdateTemporaryDrawItem call, kept so
    /// each can be removed by its ID.
    /// </summary>
    private List<TempDrawItem> mDrawRoutes = new List<TempDrawItem>();
    private List<Geometry> _Routes = new List<Geometry>();
    private BindingSource bindingDAL;
    private ThmPanel panel1;
    private ThmButtonStandard cmdOK;
    private ThmButtonStandard cmdAnnulla;
    private ThmNumericUpDown txtNumeroRotte;
    private ThmHtmlLabel thmHtmlLabel2;
    private ThmHtmlLabel thmHtmlLabel1;
    private ThmTextBox txtDistanza;
    private ThmHtmlLabel thmHtmlLabel3;
    private ThmRadioButton optDestra;
    private ThmRadioButton optSinistra;
    private ThmHtmlLabel lblStartPoint;
    private ThmButtonStandard btnDrawLine;
    private IContainer components = null;

    public FormGenerateRoutes()
    {
      InitializeComponent();
      // Runs after InitializeComponent because it writes to controls that method creates.
      InitLanguage();
    }

    private void InitLanguage()
    {
      Text = LanguageStrings.FormGenerateRoute_Text;
      TextHtml = LanguageStrings.FormGenerateRoute_Text;

      thmHtmlLabel1.Text = LanguageStrings.FormGenerateRoute_thmHtmlLabel1;
      thmHtmlLabel2.Text = LanguageStrings.FormGenerateRoute_thmHtmlLabel2;
      thmHtmlLabel3.Text = LanguageStrings.FormGenerateRoute_thmHtmlLabel3;
      optDestra.Text = LanguageStrings.FormGenerateRoute_optDestra;
      optSinistra.Text = LanguageStrings.FormGenerateRoute_optSinistra;
    }

    /// <summary>
    /// Returns the form's own list, not a copy, so it reflects the state at the moment it is read.
    /// </summary>
    public List<Geometry> Routes { get { return _Routes; } }

    private void cmdAnnulla_Click(object sender, EventArgs e)
    {
      // On cancel the caller reads an empty Routes list.
      _Routes.Clear();
      DialogResult = DialogResult.Cancel;
      if (Modal)
        Close();
      else
        this.Close();
    }

    private void cmdOK_Click(object sender, EventArgs e)
    {
      // With no routes, for example before any line is drawn or with a count of 1, the click
      // leaves the form open.
      if (_Routes.Count == 0)
        return;

      // The drawn line is inserted only on confirmation, so Routes holds offsets only while
      // previewing and the drawn line first after OK.
      _Routes.Insert(0, mLine);
      this.DialogResult = DialogResult.OK;
      if (this.Modal)
        this.Close();
      else
      {
        this.Close();
      }
    }

    private void btnDrawLine_Click(object sender, EventArgs e)
    {
      StartPosition = FormStartPosition.Manual;
      // The form is hidden while the user draws on the map. A null result means drawing was
      // abandoned, and the previous line is kept.
      Visible = false;
      // The drawn geometry comes back as the return value, so the form stays hidden for the whole
      // drawing.
      Geometry mPolyLine = RendererN2KObjects.GeoController.DrawPolyline();
      Visible = true;

      if (mPolyLine == null)
        return;

      mLine = mPolyLine;
      UpdateTemporaryDrawItem();
      // Reads mLine's length and point count, which is only possible because the null check above
      // has passed.
      UpdateHtmlLabel();
      GenerateRoutes();

      // Repaints once, after the drawn line and all route items have been updated.
      RendererN2KObjects.GeoController.RepaintView();
    }

    private void GenerateRoutes()
    {
      // The routes are cleared first, so an early return leaves nothing to confirm and no routes
      // previewed.
      _Routes.Clear();

      // The numeric box's Text can be empty while the user is editing, even though Value still
      // holds a number.
      if (txtNumeroRotte.Text == "")
        return;

      if (txtDistanza.Text == "")
        return;

      if (mLine == null)
        return;

      // Routes are built in a local frame: the first point is moved to the origin and the line
      // rotated so its first segment lies on +X. This needs at least two coordinates.
      double dAngle = Algorithm.Angle.angle(mLine.Coordinates[0], mLine.Coordinates[1]);

      AffineTransformation xForm = new AffineTransformation();
      // The translation is composed before the rotation so the rotation turns about the first
      // point. Swapping them would rotate about the map origin.
      xForm.compose(AffineTransformation.translationInstance(mLine.Coordinates[0].X *-1, mLine.Coordinates[0].Y * -1));
      xForm.compose(AffineTransformation.rotationInstance(dAngle * -1));

      // The coordinates are copied so that Apply transforms only this new line, not mLine.
      List<Coordinate> mPoints = new List<Coordinate>();
      foreach (Coordinate pt in mLine.Coordinates)
        mPoints.Add(new Coordinate(pt.X, pt.Y));

      Geometry gStartLine = new LineString(mPoints.ToArray());
      // Apply changes gStartLine's own coordinates, so the local-frame line is reused by every
      // route below.
      gStartLine.Apply(xForm);

      // This is the inverse transform, rotating back first and then translating, to return each
      // offset line to map coordinates.
      xForm = new AffineTransformation();
      xForm.compose(AffineTransformation.rotationInstance(dAngle));
      xForm.compose(AffineTransformation.translationInstance(mLine.Coordinates[0].X, mLine.Coordinates[0].Y));

      double dDist = 0;
      if (txtDistanza.Text != "")
        dDist = Convert.ToDouble(txtDistanza.Text);

      // In the local frame +Y is left of the first segment's direction, so a right-side offset is
      // negative.
      if (!optSinistra.Checked)
        dDist *= -1;

      // The count includes the drawn line, so the loop builds count-1 routes. A count of 1 yields
      // none, and OK then does nothing. Example: count 3, spacing 10, left gives offsets of +10
      // and +20.
      int iRotte = Convert.ToInt32(txtNumeroRotte.Value);

      // Route i sits at i times dDist from the drawn line, so the shift grows by one spacing per
      // iteration.
      double dShift = dDist;

      // Each route keeps the drawn line's vertex count and shape and is offset only perpendicular
      // to the first segment. Later segments are not offset by the true distance.
      for (int i = 1; i < iRotte; i++)
      {
        // Example: if the first point is (100,50) and the first segment runs due +X, the frame is
        // only a translation, and a left offset of 10 maps vertex (100,50) to (100,60).
        mPoints = new List<Coordinate>();
        foreach (Coordinate pt in gStartLine.Coordinates)
          mPoints.Add(new Coordinate(pt.X, pt.Y + dShift));

        Geometry gLine = new LineString(mPoints.ToArray());
        // Undoes the rotation and translation, placing the offset line beside mLine in map
        // coordinates.
        gLine.Apply(xForm);

        _Routes.Add(gLine);
        dShift += dDist;
      }

      UpdateTemporaryDrawItem();
    }

    private void UpdateHtmlLabel()
    {
      // The length is formatted with two decimals. The format string takes the length first and
      // the point count second.
      lblStartPoint.Text = string.Format(LanguageStrings.FormGenerateRoute_UpdateHtmlLabel, mLine.Length.ToString("0.00"), mLine.CountPoints);
    }

    private void UpdateTemporaryDrawItem()
    {
      S2K.GIS.Renderer.LineRenderer mRendererAxis = new S2K.GIS.Renderer.LineRenderer();
      mRendererAxis.EndCap = System.Drawing.Drawing2D.LineCap.ArrowAnchor;
      mRendererAxis.LineColor = Color.Yellow;
      mRendererAxis.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
      mRendererAxis.LineWidth = 3;

      // The drawn line's item is reused and reshaped, while route items are always removed and
      // recreated so no stale previews remain.
      if (mDrawLine == null)
        mDrawLine = RendererN2KObjects.GeoController.AddTemporaryDrawItem(mLine, Color.Red);
      else
        this.mDrawLine.Shape = mLine;

      // Items are removed from the map by ID before the list is cleared, since clearing the list
      // alone would leave them drawn.
      foreach (TempDrawItem item in this.mDrawRoutes)
        RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(item.ID);
      mDrawRoutes.Clear();

      foreach (Geometry gLine in _Routes)
      {
        // Routes are drawn blue, and the drawn line red, so the two can be told apart.
        TempDrawItem mTempRoute = RendererN2KObjects.GeoController.AddTemporaryDrawItem(gLine, Color.Blue);
        mDrawRoutes.Add(mTempRoute);
      }
    }
    /// <summary>
    /// This handler is wired to both radio buttons, so a switch can regenerate twice. That does no
    /// harm because GenerateRoutes starts from a cleared list.
    /// </summary>
    private void optDestra_CheckedChanged(object sender, EventArgs e)
    {
      this.GenerateRoutes();
      RendererN2KObjects.GeoController.RepaintView();
    }

    private void txtNumeroRotte_ValueChanged(object sender, EventArgs e)
    {
      // Each change of the count rebuilds every route from scratch rather than adding or removing
      // only the difference.
      this.GenerateRoutes();
      RendererN2KObjects.GeoController.RepaintView();
    }

    private void txtDistanza_Validating(object sender, System.ComponentModel.CancelEventArgs e)
    {
      // Mono validates every child when the form closes: after OK the confirmed routes stay.
      if (this.DialogResult == DialogResult.OK)
        return;
      // Leaving the spacing box triggers a rebuild, so a typed spacing is previewed only once
      // focus moves.
      this.GenerateRoutes();
      RendererN2KObjects.GeoController.RepaintView();
    }

    /// <summary>
    /// The temporary map items belong to this form and must be removed on any close, or they stay
    /// on the map.
    /// </summary>
    private void FormGenerateRoutes_FormClosing(object sender, FormClosingEventArgs e)
    {
      // The guard covers a close before any line was drawn.
      if (this.mDrawLine != null)
        RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(this.mDrawLine.ID);

      foreach (TempDrawItem item in this.mDrawRoutes)
        RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(item.ID);
    }

    /// <summary>
    /// Frees the designer container. The temporary map items are handled in FormClosing instead.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null))
      {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// Sets the route count range to 1 through 100 (the Maximum's flags word gives 1000 a scale of
    /// one), starts with optSinistra checked and txtDistanza at "0", and wires every event handler
    /// used above.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.bindingDAL = new System.Windows.Forms.BindingSource(this.components);
      this.panel1 = new it.Soldevia.FX.Windows.Forms.ThmPanel();
      this.thmHtmlLabel2 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.thmHtmlLabel1 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.txtDistanza = new it.Soldevia.FX.Windows.Forms.ThmTextBox();
      this.thmHtmlLabel3 = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.optDestra = new it.Soldevia.FX.Windows.Forms.ThmRadioButton();
      this.optSinistra = new it.Soldevia.FX.Windows.Forms.ThmRadioButton();
      this.lblStartPoint = new it.Soldevia.FX.Windows.Forms.ThmHtmlLabel();
      this.btnDrawLine = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.txtNumeroRotte = new it.Soldevia.FX.Windows.Forms.ThmNumericUpDown();
      this.cmdOK = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      this.cmdAnnulla = new it.Soldevia.FX.Windows.Forms.ThmButtonStandard();
      ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).BeginInit();
      this.panel1.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.txtNumeroRotte)).BeginInit();
      this.SuspendLayout();
      // 
      // panel1
      // 
      this.panel1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      this.panel1.Controls.Add(this.thmHtmlLabel2);
      this.panel1.Controls.Add(this.thmHtmlLabel1);
      this.panel1.Controls.Add(this.txtDistanza);
      this.panel1.Controls.Add(this.thmHtmlLabel3);
      this.panel1.Controls.Add(this.optDestra);
      this.panel1.Controls.Add(this.optSinistra);
      this.panel1.Controls.Add(this.lblStartPoint);
      this.panel1.Controls.Add(this.btnDrawLine);
      this.panel1.Controls.Add(this.txtNumeroRotte);
      this.panel1.Location = new System.Drawing.Point(9, 9);
      this.panel1.Name = "panel1";
      this.panel1.Padding = new System.Windows.Forms.Padding(3);
      this.panel1.Size = new System.Drawing.Size(395, 149);
      this.panel1.TabIndex = 6;
      // 
      // thmHtmlLabel2
      // 
      this.thmHtmlLabel2.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel2.ForeColor = System.Drawing.Color.Black;
      this.thmHtmlLabel2.Location = new System.Drawing.Point(40, 6);
      this.thmHtmlLabel2.Name = "thmHtmlLabel2";
      this.thmHtmlLabel2.Size = new System.Drawing.Size(225, 20);
      this.thmHtmlLabel2.TabIndex = 26;
      this.thmHtmlLabel2.TabStop = false;
      this.thmHtmlLabel2.Text = "Numero di Rotte";
      // 
      // thmHtmlLabel1
      // 
      this.thmHtmlLabel1.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel1.ForeColor = System.Drawing.Color.Black;
      this.thmHtmlLabel1.Location = new System.Drawing.Point(40, 65);
      this.thmHtmlLabel1.Name = "thmHtmlLabel1";
      this.thmHtmlLabel1.Size = new System.Drawing.Size(342, 20);
      this.thmHtmlLabel1.TabIndex = 25;
      this.thmHtmlLabel1.TabStop = false;
      this.thmHtmlLabel1.Text = "Linea di creazione";
      // 
      // txtDistanza
      // 
      this.txtDistanza.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
      this.txtDistanza.BackColor = System.Drawing.Color.Transparent;
      this.txtDistanza.ForeColor = System.Drawing.Color.Black;
      this.txtDistanza.Location = new System.Drawing.Point(271, 32);
      this.txtDistanza.Name = "txtDistanza";
      this.txtDistanza.PasswordChar = '\0';
      this.txtDistanza.Size = new System.Drawing.Size(111, 20);
      this.txtDistanza.TabIndex = 23;
      this.txtDistanza.TabStop = false;
      this.txtDistanza.Text = "0";
      this.txtDistanza.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
      this.txtDistanza.UseAutomaticValidator = true;
      this.txtDistanza.ValidatorType = it.Soldevia.FX.Windows.Forms.eValidatorType.Numero;
      this.txtDistanza.Validating += new System.ComponentModel.CancelEventHandler(this.txtDistanza_Validating);
      // 
      // thmHtmlLabel3
      // 
      this.thmHtmlLabel3.BackColor = System.Drawing.Color.Transparent;
      this.thmHtmlLabel3.ForeColor = System.Drawing.Color.Black;
      this.thmHtmlLabel3.Location = new System.Drawing.Point(40, 32);
      this.thmHtmlLabel3.Name = "thmHtmlLabel3";
      this.thmHtmlLabel3.Size = new System.Drawing.Size(225, 20);
      this.thmHtmlLabel3.TabIndex = 24;
      this.thmHtmlLabel3.TabStop = false;
      this.thmHtmlLabel3.Text = "Distanza fra le Rotte (m)";
      // 
      // optDestra
      // 
      this.optDestra.BackColor = System.Drawing.Color.Transparent;
      this.optDestra.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.optDestra.ForeColor = System.Drawing.SystemColors.ControlText;
      this.optDestra.Location = new System.Drawing.Point(226, 121);
      this.optDestra.Name = "optDestra";
      this.optDestra.Size = new System.Drawing.Size(156, 20);
      this.optDestra.TabIndex = 11;
      this.optDestra.Text = "Rotte a Destra";
      this.optDestra.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.optDestra.CheckedChanged += new System.EventHandler(this.optDestra_CheckedChanged);
      // 
      // optSinistra
      // 
      this.optSinistra.BackColor = System.Drawing.Color.Transparent;
      this.optSinistra.CheckAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.optSinistra.Checked = true;
      this.optSinistra.ForeColor = System.Drawing.SystemColors.ControlText;
      this.optSinistra.Location = new System.Drawing.Point(40, 121);
      this.optSinistra.Name = "optSinistra";
      this.optSinistra.Size = new System.Drawing.Size(180, 20);
      this.optSinistra.TabIndex = 10;
      this.optSinistra.Text = "Rotte a Sinistra";
      this.optSinistra.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.optSinistra.CheckedChanged += new System.EventHandler(this.optDestra_CheckedChanged);
      // 
      // lblStartPoint
      // 
      this.lblStartPoint.BackColor = System.Drawing.Color.LightGray;
      this.lblStartPoint.Location = new System.Drawing.Point(40, 91);
      this.lblStartPoint.Name = "lblStartPoint";
      this.lblStartPoint.ShowHTML = true;
      this.lblStartPoint.Size = new System.Drawing.Size(342, 24);
      this.lblStartPoint.TabIndex = 9;
      this.lblStartPoint.TabStop = false;
      this.lblStartPoint.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // btnDrawLine
      // 
      this.btnDrawLine.BackColor = System.Drawing.Color.Transparent;
      this.btnDrawLine.ForeColor = System.Drawing.SystemColors.ControlText;
      this.btnDrawLine.ImageAlign = System.Drawing.ContentAlignment.BottomLeft;
      this.btnDrawLine.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Matita;
      this.btnDrawLine.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Small;
      this.btnDrawLine.Location = new System.Drawing.Point(10, 91);
      this.btnDrawLine.Name = "btnDrawLine";
      this.btnDrawLine.Size = new System.Drawing.Size(24, 24);
      this.btnDrawLine.TabIndex = 8;
      this.btnDrawLine.TextAlign = System.Drawing.ContentAlignment.TopLeft;
      this.btnDrawLine.UseVisualStyleBackColor = true;
      this.btnDrawLine.Click += new System.EventHandler(this.btnDrawLine_Click);
      // 
      // txtNumeroRotte
      // 
      this.txtNumeroRotte.BackColor = System.Drawing.SystemColors.Window;
      this.txtNumeroRotte.Increment = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.txtNumeroRotte.Location = new System.Drawing.Point(271, 6);
      this.txtNumeroRotte.Maximum = new decimal(new int[] {
            1000,
            0,
            0,
            65536});
      this.txtNumeroRotte.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.txtNumeroRotte.Name = "txtNumeroRotte";
      this.txtNumeroRotte.Size = new System.Drawing.Size(111, 20);
      this.txtNumeroRotte.TabIndex = 0;
      this.txtNumeroRotte.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
      this.txtNumeroRotte.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
      this.txtNumeroRotte.ValueChanged += new System.EventHandler(this.txtNumeroRotte_ValueChanged);
      // 
      // cmdOK
      // 
      this.cmdOK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdOK.BackColor = System.Drawing.Color.Transparent;
      this.cmdOK.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdOK.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdOK.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Applica;
      this.cmdOK.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Small;
      this.cmdOK.Location = new System.Drawing.Point(9, 165);
      this.cmdOK.Margin = new System.Windows.Forms.Padding(3, 3, 8, 3);
      this.cmdOK.MaximumSize = new System.Drawing.Size(167, 40);
      this.cmdOK.Name = "cmdOK";
      this.cmdOK.Size = new System.Drawing.Size(114, 37);
      this.cmdOK.TabIndex = 7;
      this.cmdOK.Text = "Ok";
      this.cmdOK.UseVisualStyleBackColor = true;
      this.cmdOK.Click += new System.EventHandler(this.cmdOK_Click);
      // 
      // cmdAnnulla
      // 
      this.cmdAnnulla.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
      this.cmdAnnulla.BackColor = System.Drawing.Color.Transparent;
      this.cmdAnnulla.ForeColor = System.Drawing.SystemColors.ControlText;
      this.cmdAnnulla.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.cmdAnnulla.Kind = it.Soldevia.FX.Windows.Forms.eButtonStandard.Newspaper;
      this.cmdAnnulla.KindSize = it.Soldevia.FX.Windows.Forms.eButtonStandardSize.Small;
      this.cmdAnnulla.Location = new System.Drawing.Point(139, 165);
      this.cmdAnnulla.Margin = new System.Windows.Forms.Padding(8, 3, 3, 3);
      this.cmdAnnulla.MaximumSize = new System.Drawing.Size(167, 40);
      this.cmdAnnulla.Name = "cmdAnnulla";
      this.cmdAnnulla.Size = new System.Drawing.Size(114, 37);
      this.cmdAnnulla.TabIndex = 8;
      this.cmdAnnulla.Text = "Annulla";
      this.cmdAnnulla.UseVisualStyleBackColor = true;
      this.cmdAnnulla.Click += new System.EventHandler(this.cmdAnnulla_Click);
      // 
      // FormGenerateRoutes
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(416, 207);
      this.Controls.Add(this.cmdOK);
      this.Controls.Add(this.cmdAnnulla);
      this.Controls.Add(this.panel1);
      this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
      this.MaximizeBox = false;
      this.MinimizeBox = false;
      this.Name = "FormGenerateRoutes";
      this.ShowIcon = false;
      this.ShowInTaskbar = false;
      this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
      this.Tag =  "Genera Rotte";
      this.Text = "Genera Rotte";
      this.TextHtml = "Genera Rotte";
      this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormGenerateRoutes_FormClosing);
      ((System.ComponentModel.ISupportInitialize)(this.bindingDAL)).EndInit();
      this.panel1.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.txtNumeroRotte)).EndInit();
      this.ResumeLayout(false);

    }
  }
}
