/*
 * Shows a map's themes as a list with the last theme on the first row, and writes the user's edits
 * back into the same Map. The Map setter stores the map and calls LoadMap to build one ItemTheme
 * row per theme. After that, the context menu, double clicks and drag reordering act on the
 * selected row. Each handler turns a row index into a theme index with Count - 1 - index. Changes
 * are reported to the host through the public events. The _oldSelect field keeps SelectTheme from
 * being raised twice for the same row.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;

using it.Soldevia.FX.TORRITRA.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls.Renderer;
using it.Soldevia.FX.Themes.Controls;
using it.Soldevia.FX.DAL;

using it.Soldevia.FX.GeoUI.Properties;


#endregion // ~ Using Directives

namespace it.Soldevia.FX.GeoUI.Controls
{
	/// <summary>
	/// A single docked list fills the control, and the theme context menu is attached to that list
	/// rather than to the control itself.
	/// </summary>
	[DefaultEvent("MapChanged")]
	public class MapLegend : UserControl
	{
    #region Members

		/// <summary>
		/// Raised after a theme is deleted, after a renderer dialog closes with OK, and after the
		/// built-in property dialog does not return Cancel. Drag reordering does not raise it.
		/// </summary>
		public event EventHandler MapChanged;
		/// <summary>
		/// Raised only after a theme's visibility is toggled, either from the menu or by double
		/// clicking the visibility area of a row.
		/// </summary>
		public event EventHandler MapRedraw;
		/// <summary>
		/// Raised from SelectedIndexChanged, and only when the new row differs from the one stored
		/// in _oldSelect.
		/// </summary>
		public event EventHandler SelectTheme;
    /// <summary>
    /// When a handler is attached, it replaces the built-in property dialog completely.
    /// </summary>
    public event EventHandler SelectThemeProperty;
    /// <summary>
    /// Raised before the control refreshes and before MapChanged, and only when a renderer dialog
    /// closes with OK.
    /// </summary>
    public event EventHandler ThemeRendererChange;

		private IContainer components = null;
		private Map _map = null;

    /// <summary>
    /// Holds the last selected row index, or -1 when no row is selected.
    /// </summary>
    private int _oldSelect = -1;

		private ThmCustomListBox thmCustomListBox1;
		private ThmContextMenuStrip contextMenuTheme;
		private ToolStripMenuItem menuItemThemeProperties;
		private ToolStripMenuItem menuItemThemeVisible;
		private ToolStripMenuItem menuItemThemeRenderer;
		private ToolStripMenuItem menuItemThemePointRenderer;
		private ToolStripMenuItem menuItemThemeIconRenderer;
		private ToolStripSeparator toolStripSeparator6;
		private ToolStripMenuItem menuItemThemeCompoundLineRenderer;
		private ToolStripMenuItem menuItemThemeLineRenderer;
		private ToolStripMenuItem menuItemThemePolygonRenderer;
		private ToolStripSeparator toolStripSeparator7;
		private ToolStripMenuItem menuItemThemeRasterRenderer;
		private ToolStripSeparator toolStripSeparator11;
		private ToolStripMenuItem menuItemThemeClassRenderer;
		private ToolStripMenuItem menuItemThemeNewClassPoint;
		private ToolStripMenuItem menuItemThemeNewClassIcon;
		private ToolStripMenuItem menuItemThemeNewClassLine;
		private ToolStripMenuItem menuItemThemeNewClassPolygon;
		private ToolStripMenuItem menuItemThemeBuildMBR;
		private ToolStripSeparator toolStripSeparator3;
		private ToolStripMenuItem menuItemThemeDelete;
		private ToolStripMenuItem menuItemRendererEdit;
		private ToolStripMenuItem menuItemThemeRendLabel;

    #endregion // ~ Members

    #region Image

    /// <summary>
    /// These are null until the first MapLegend is constructed.
    /// </summary>
    public static Image ThemeVisibleImage = null;
    public static Image ThemeHideImage = null;

    #endregion // ~ Image

    #region Methods

		protected override void Dispose(bool disposing)
		{
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Every new-renderer item shares menuItemThemeNewRenderer_Click, including the nested
		/// classified items, and that handler tells them apart by sender. The renderer submenu's
		/// DropDownOpening and Click both run the same enabling handler. Its enabled states are
		/// therefore set before the submenu shows.
		/// </summary>
		private void InitializeComponent()
		{
			this.thmCustomListBox1 = new it.Soldevia.FX.Windows.Forms.ThmCustomListBox();
			this.contextMenuTheme = new it.Soldevia.FX.Windows.Forms.ThmContextMenuStrip();
			this.menuItemThemeProperties = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeVisible = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemRendererEdit = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeRendLabel = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemePointRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeIconRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator6 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemThemeCompoundLineRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeLineRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemePolygonRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator7 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemThemeRasterRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator11 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemThemeClassRenderer = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeNewClassPoint = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeNewClassIcon = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeNewClassLine = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeNewClassPolygon = new System.Windows.Forms.ToolStripMenuItem();
			this.menuItemThemeBuildMBR = new System.Windows.Forms.ToolStripMenuItem();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.menuItemThemeDelete = new System.Windows.Forms.ToolStripMenuItem();
			this.contextMenuTheme.SuspendLayout();
			this.SuspendLayout();
			// 
			// thmCustomListBox1
			// 
			this.thmCustomListBox1.ActivateInternalDrag = true;
			this.thmCustomListBox1.BackColor = System.Drawing.Color.White;
			this.thmCustomListBox1.ContextMenuStrip = this.contextMenuTheme;
			this.thmCustomListBox1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.thmCustomListBox1.IntegralHeight = false;
			this.thmCustomListBox1.Location = new System.Drawing.Point(0, 0);
			this.thmCustomListBox1.Name = "thmCustomListBox1";
			this.thmCustomListBox1.Size = new System.Drawing.Size(235, 303);
			this.thmCustomListBox1.TabIndex = 0;
			this.thmCustomListBox1.SelectedIndexChanged += new System.EventHandler(this.thmCustomListBox1_SelectedIndexChanged);
			this.thmCustomListBox1.DoubleClick += new System.EventHandler(this.thmCustomListBox1_DoubleClick);
			this.thmCustomListBox1.OrderListChange += new it.Soldevia.FX.Windows.Forms.ThmCustomListBox.OrderListChangeEventHandler(this.thmCustomListBox1_OrderListChange);
			// 
			// contextMenuTheme
			// 
			this.contextMenuTheme.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeProperties,
            this.menuItemThemeVisible,
            this.menuItemRendererEdit,
            this.menuItemThemeRenderer,
            this.menuItemThemeBuildMBR,
            this.toolStripSeparator3,
            this.menuItemThemeDelete});
			this.contextMenuTheme.Name = "contextMenuMap";
			this.contextMenuTheme.Size = new System.Drawing.Size(151, 142);
			this.contextMenuTheme.TypeTheme = it.Soldevia.FX.Themes.Controls.ControlTypeTheme.Default;
			this.contextMenuTheme.UserThemeElementName = null;
			this.contextMenuTheme.Opening += new System.ComponentModel.CancelEventHandler(this.contextMenuTheme_Opening);
			// 
			// menuItemThemeProperties
			// 
			this.menuItemThemeProperties.Name = "menuItemThemeProperties";
			this.menuItemThemeProperties.Size = new System.Drawing.Size(150, 22);
			this.menuItemThemeProperties.Text = "Proprietà";
			this.menuItemThemeProperties.Click += new System.EventHandler(this.menuItemThemeProperties_Click);
			// 
			// menuItemThemeVisible
			// 
			this.menuItemThemeVisible.Name = "menuItemThemeVisible";
			this.menuItemThemeVisible.Size = new System.Drawing.Size(150, 22);
			this.menuItemThemeVisible.Text = "Visualizza";
			this.menuItemThemeVisible.Click += new System.EventHandler(this.menuItemThemeVisible_Click);
			// 
			// menuItemRendererEdit
			// 
			this.menuItemRendererEdit.Name = "menuItemRendererEdit";
			this.menuItemRendererEdit.Size = new System.Drawing.Size(150, 22);
			this.menuItemRendererEdit.Text = "Modifica Grafica";
			this.menuItemRendererEdit.Click += new System.EventHandler(this.menuItemRendererEdit_Click);
			// 
			// menuItemThemeRenderer
			// 
			this.menuItemThemeRenderer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeRendLabel,
            this.menuItemThemePointRenderer,
            this.menuItemThemeIconRenderer,
            this.toolStripSeparator6,
            this.menuItemThemeCompoundLineRenderer,
            this.menuItemThemeLineRenderer,
            this.menuItemThemePolygonRenderer,
            this.toolStripSeparator7,
            this.menuItemThemeRasterRenderer,
            this.toolStripSeparator11,
            this.menuItemThemeClassRenderer});
			this.menuItemThemeRenderer.Name = "menuItemThemeRenderer";
			this.menuItemThemeRenderer.Size = new System.Drawing.Size(150, 22);
			this.menuItemThemeRenderer.Text = "Nuova Grafica";
			this.menuItemThemeRenderer.DropDownOpening += new System.EventHandler(this.menuItemThemeRenderer_DropDownOpening);
			this.menuItemThemeRenderer.Click += new System.EventHandler(this.menuItemThemeRenderer_DropDownOpening);
			// 
			// menuItemThemeRendLabel
			// 
			this.menuItemThemeRendLabel.Name = "menuItemThemeRendLabel";
			this.menuItemThemeRendLabel.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeRendLabel.Text = "Testuale";
			this.menuItemThemeRendLabel.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemePointRenderer
			// 
			this.menuItemThemePointRenderer.Name = "menuItemThemePointRenderer";
			this.menuItemThemePointRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemePointRenderer.Text = "Punto";
			this.menuItemThemePointRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeIconRenderer
			// 
			this.menuItemThemeIconRenderer.Name = "menuItemThemeIconRenderer";
			this.menuItemThemeIconRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeIconRenderer.Text = "Icona";
			this.menuItemThemeIconRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// toolStripSeparator6
			// 
			this.toolStripSeparator6.Name = "toolStripSeparator6";
			this.toolStripSeparator6.Size = new System.Drawing.Size(145, 6);
			// 
			// menuItemThemeCompoundLineRenderer
			// 
			this.menuItemThemeCompoundLineRenderer.Name = "menuItemThemeCompoundLineRenderer";
			this.menuItemThemeCompoundLineRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeCompoundLineRenderer.Text = "Linea composta";
			this.menuItemThemeCompoundLineRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeLineRenderer
			// 
			this.menuItemThemeLineRenderer.Name = "menuItemThemeLineRenderer";
			this.menuItemThemeLineRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeLineRenderer.Text = "Linea";
			this.menuItemThemeLineRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemePolygonRenderer
			// 
			this.menuItemThemePolygonRenderer.Name = "menuItemThemePolygonRenderer";
			this.menuItemThemePolygonRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemePolygonRenderer.Text = "Poligono";
			this.menuItemThemePolygonRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// toolStripSeparator7
			// 
			this.toolStripSeparator7.Name = "toolStripSeparator7";
			this.toolStripSeparator7.Size = new System.Drawing.Size(145, 6);
			// 
			// menuItemThemeRasterRenderer
			// 
			this.menuItemThemeRasterRenderer.Name = "menuItemThemeRasterRenderer";
			this.menuItemThemeRasterRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeRasterRenderer.Text = "Raster";
			this.menuItemThemeRasterRenderer.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// toolStripSeparator11
			// 
			this.toolStripSeparator11.Name = "toolStripSeparator11";
			this.toolStripSeparator11.Size = new System.Drawing.Size(145, 6);
			// 
			// menuItemThemeClassRenderer
			// 
			this.menuItemThemeClassRenderer.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.menuItemThemeNewClassPoint,
            this.menuItemThemeNewClassIcon,
            this.menuItemThemeNewClassLine,
            this.menuItemThemeNewClassPolygon});
			this.menuItemThemeClassRenderer.Name = "menuItemThemeClassRenderer";
			this.menuItemThemeClassRenderer.Size = new System.Drawing.Size(148, 22);
			this.menuItemThemeClassRenderer.Text = "Classificato";
			// 
			// menuItemThemeNewClassPoint
			// 
			this.menuItemThemeNewClassPoint.Name = "menuItemThemeNewClassPoint";
			this.menuItemThemeNewClassPoint.Size = new System.Drawing.Size(114, 22);
			this.menuItemThemeNewClassPoint.Text = "Punto";
			this.menuItemThemeNewClassPoint.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeNewClassIcon
			// 
			this.menuItemThemeNewClassIcon.Name = "menuItemThemeNewClassIcon";
			this.menuItemThemeNewClassIcon.Size = new System.Drawing.Size(114, 22);
			this.menuItemThemeNewClassIcon.Text = "Icona";
			this.menuItemThemeNewClassIcon.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeNewClassLine
			// 
			this.menuItemThemeNewClassLine.Name = "menuItemThemeNewClassLine";
			this.menuItemThemeNewClassLine.Size = new System.Drawing.Size(114, 22);
			this.menuItemThemeNewClassLine.Text = "Linea";
			this.menuItemThemeNewClassLine.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeNewClassPolygon
			// 
			this.menuItemThemeNewClassPolygon.Name = "menuItemThemeNewClassPolygon";
			this.menuItemThemeNewClassPolygon.Size = new System.Drawing.Size(114, 22);
			this.menuItemThemeNewClassPolygon.Text = "Poligono";
			this.menuItemThemeNewClassPolygon.Click += new System.EventHandler(this.menuItemThemeNewRenderer_Click);
			// 
			// menuItemThemeBuildMBR
			// 
			this.menuItemThemeBuildMBR.Name = "menuItemThemeBuildMBR";
			this.menuItemThemeBuildMBR.Size = new System.Drawing.Size(150, 22);
			this.menuItemThemeBuildMBR.Text = "Calcola MBR";
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(147, 6);
			// 
			// menuItemThemeDelete
			// 
			this.menuItemThemeDelete.Name = "menuItemThemeDelete";
			this.menuItemThemeDelete.Size = new System.Drawing.Size(150, 22);
			this.menuItemThemeDelete.Text = "Elimina";
			this.menuItemThemeDelete.Click += new System.EventHandler(this.menuItemThemeDelete_Click);
			// 
			// MapLegend
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this.thmCustomListBox1);
			this.Name = "MapLegend";
			this.Size = new System.Drawing.Size(235, 303);
			this.contextMenuTheme.ResumeLayout(false);
			this.ResumeLayout(false);

		}

    public MapLegend()
    {
      InitializeComponent();

      SetStyle(ControlStyles.UserPaint, true);
      SetStyle(ControlStyles.ContainerControl, true);
      SetStyle(ControlStyles.UserMouse, true);
      SetStyle(ControlStyles.ResizeRedraw, false);
      SetStyle(ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint, true);

      // These images are static, so every legend shares them, and each new instance reassigns
      // them.
      ThemeVisibleImage = Properties.Resources.ThemeVisible;
      ThemeHideImage = Properties.Resources.ThemeHide;
    }

    /// <summary>
    /// Does nothing without a map, with an empty list, with no selected row, or when the user
    /// answers No. Otherwise it deletes the theme, recomputes the MBR, reloads the list, keeps the
    /// same row selected where it can, and raises MapChanged.
    /// </summary>
    public void RemoveSelectedTheme()
    {
      // Elimina il tema selezionato
      if (_map == null) return;
      if (thmCustomListBox1.Items.Count == 0) return;
      if (thmCustomListBox1.SelectedItem == null) return;
      if (ThmMessageBox.Show("Eliminare il Tema selezionato?", System.Windows.Forms.Application.ProductName, MessageBoxButtons.YesNo, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Question) == DialogResult.No) return;

      int themeNumber = 0;
      int themeSelect = this.thmCustomListBox1.SelectedIndex;
      // The list index is converted to the theme index by the reversal. Selecting row 0 of 4
      // themes deletes theme 3.
      themeNumber = _map.Themes.Count - 1 - this.thmCustomListBox1.SelectedIndex;
      _map.DeleteThemes(themeNumber);
      // The MBR is recomputed after the deletion, so it is built only from the remaining themes.
      _map.CalculateMBR();

      // Reloading rebuilds every row, so the row indices match the shorter Themes collection.
      LoadMap();
      if (thmCustomListBox1.Items.Count > 0)
      {
        // If the deleted row was the last one, selection moves up one row. For example, deleting
        // row 2 of 3 leaves 2 rows and selects row 1.
        if (themeSelect >= thmCustomListBox1.Items.Count) themeSelect--;
        thmCustomListBox1.SelectedIndex = themeSelect;
      }

      // Raised last, after the selection is restored, so handlers that read SelectedTheme get the
      // row that now occupies the old position.
      OnMapChange();

    }

    #endregion // ~ Methods

    #region Properties

    /// <summary>
    /// Setting this rebuilds the list and selects row 0. That selection goes through the
    /// SelectedIndexChanged handler, which can raise SelectTheme.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public Map Map
		{
			get
			{
				return _map;
			}
			set
			{
				_map = value;
				LoadMap();
        if (thmCustomListBox1.Items.Count > 0)
        {
          // Row 0 is the topmost theme, which is the last one in Themes.
          thmCustomListBox1.SelectedIndex = 0;
        }
			}
		}

		private void LoadMap()
		{
			// With a null map the list is not cleared, so any previous items stay shown.
			if (_map == null) return;

			// BeginUpdate and EndUpdate hold back repainting while the rows are cleared and added.
			// The cursor shows AppStarting for the length of the fill.
			this.thmCustomListBox1.BeginUpdate();
			thmCustomListBox1.Items.Clear();
			this.Cursor = Cursors.AppStarting;
			// The list is filled from the last theme down, so list index i holds _map.Themes[Count
			// - 1 - i]; with 5 themes, list row 0 is theme 4 and row 4 is theme 0. Every index
			// conversion in this class relies on that reversal.
			for (int n = _map.Themes.Count - 1; n > -1; n--)
			{
				Theme lTheme = _map.Themes[n];
				this.thmCustomListBox1.Items.Add(new ItemTheme(lTheme));
			}
			this.Cursor = Cursors.Default;
			this.thmCustomListBox1.EndUpdate();
		}

		/// <summary>
		/// Reads the theme from the selected list item rather than from _map.Themes. It therefore
		/// returns whatever GeoTheme the row currently holds.
		/// </summary>
		public Theme SelectedTheme
		{
			get
			{
				ItemTheme itmTheme = (ItemTheme)thmCustomListBox1.SelectedItem;
				// Returns null when no row is selected.
				if (itmTheme == null) return null;

				Theme theme = itmTheme.GeoTheme;
				return theme;
			}
		}	

    #endregion // ~ Properties

    #region Events

		private void thmCustomListBox1_DoubleClick(object sender, EventArgs e)
		{
		  // The screen cursor position is converted to this control's client coordinates, because
		  // the hit tests work in those coordinates.
		  System.Drawing.Point pt = this.PointToClient(System.Windows.Forms.Cursor.Position);

		  ItemTheme item = (ItemTheme)thmCustomListBox1.SelectedItem;
		  if (item == null) return;
		  // The hit tests on the item expect a Y relative to the item's own bounds. The list is
		  // docked at 0,0, so control coordinates match list coordinates.
		  pt.Y = pt.Y - item.Bounds.Y;

		  // The regions are tested in a fixed order: preview, then visibility, then error. A point
		  // that falls in more than one region goes to the first match.
		  if (item.PointInPreview(pt))
		  {
		    // Proprieta' renderer
				EditRenderer(this.SelectedTheme);
		  }
		  else if (item.PointInVisibility(pt))
		  {
		    // Visibilita'
		    SelectedTheme.Visible = !SelectedTheme.Visible;
		    // Repainting only the selected row is enough to update its icon. MapRedraw is raised
		    // instead of MapChanged because only visibility changed.
		    thmCustomListBox1.RefreshSelectedItem();
		    OnMapRedraw();
		  }
		  else if (item.PointInError(pt))
		  {
		    // Dettaglio Errore
		    ThmMessageBox.Show(item.GeoTheme.ThemeError, Application.ProductName, MessageBoxButtons.OK);
		  }
		  else
		  {
		    // Proprieta' altrimenti

		    pt.Y = pt.Y + item.Bounds.Y;
		    // Y is restored to list coordinates first. A double click below the last item then
		    // opens nothing.
		    if (!item.Bounds.Contains(pt)) return;

		    OnSelectThemeProperty();
		  }
		}

		/// <summary>
		/// Opens the properties dialog on the theme's current renderer. Both callers pass
		/// SelectedTheme, and each one can only run with a row selected, so lt is not null.
		/// </summary>
		private void EditRenderer(Theme lt)
		{
			IRenderer pIRenderer = lt.RENDERER;

			// The theme is reassigned and events are raised only on OK. A Cancel leaves the map
			// unchanged and raises nothing.
			if (RendererTools.ShowDialogProperties(pIRenderer, this) == DialogResult.OK)
			{
				// reimposta
				lt.RENDERER = pIRenderer;
				// The row's GeoTheme is set again so the row reflects the edited renderer when it
				// repaints.
				ItemTheme item = ((ItemTheme)thmCustomListBox1.SelectedItem);
				item.GeoTheme = lt;

				OnThemeRendererChange();

				this.Refresh();
				OnMapChange();
			}

		}


    #region Event Raising


    // Map change
    private void OnMapChange()
    {
      if (this.MapChanged != null)
        this.MapChanged(this, new EventArgs());
    }

    // Map redraw
    private void OnMapRedraw()
    {
      if (MapRedraw != null)
        MapRedraw(this, new EventArgs());
    }

    // Select Theme
    private void OnSelectTheme()
    {
      if (this.SelectTheme != null)
        this.SelectTheme(this, new EventArgs());
    }

    private void OnSelectThemeProperty()
    {
      // A subscribed host takes over property editing completely. The built-in dialog runs only
      // when no handler is attached.
      if (this.SelectThemeProperty != null)
        this.SelectThemeProperty(this, new EventArgs());
      else
      {
        // Only Cancel aborts. Any other dialog result writes the theme back into the row and into
        // the map. For example, with 4 themes and row 1 selected, Themes[2] is written.
        if (FormDalItemFactory.OpenItemFormDialog<Theme>(this.SelectedTheme, this.ParentForm) == DialogResult.Cancel)
          return;

        ItemTheme item = ((ItemTheme)thmCustomListBox1.SelectedItem);
        item.GeoTheme = this.SelectedTheme;

        // This uses the same reversed index as LoadMap to write the edited theme back into the
        // map.
        Map.Themes[(Map.Themes.Count - thmCustomListBox1.SelectedIndex) - 1] = this.SelectedTheme;
      }
    }

    private void OnThemeRendererChange()
		{
			if (this.ThemeRendererChange != null)
				this.ThemeRendererChange(this, new EventArgs());
		}
    #endregion // ~ Event Raising

		private void menuItemEditRenderer_Click(object sender, EventArgs e)
		{
			thmCustomListBox1_DoubleClick(sender, e);
		}

		private void menuItemThemeBuildMBR_Click(object sender, EventArgs e)
		{

		}

		/// <summary>
		/// The menu item and a double click on the row's plain area both lead to the same property
		/// path.
		/// </summary>
		private void menuItemThemeProperties_Click(object sender, EventArgs e)
		{
      OnSelectThemeProperty();

		}

		private void menuItemThemeRenderer_DropDownOpening(object sender, EventArgs e)
		{

			// SelectedTheme is not null here, because the context menu will not open without a
			// selection. The label renderer is enabled in all four listed cases. Raster is enabled
			// only for Surface and Area.
			Theme lt = SelectedTheme;
			// The renderer choices are enabled per geometry type. A LevelType not listed here
			// keeps the Enabled states from the previous opening.
			switch(lt.Level.LevelType)
      {
        case LevelType.Arc:
          menuItemThemePointRenderer.Enabled = false;
          menuItemThemeLineRenderer.Enabled = true;
					menuItemThemeCompoundLineRenderer.Enabled = true;
				  menuItemThemeIconRenderer.Enabled = false;
				  menuItemThemePolygonRenderer.Enabled = false;
				  menuItemThemeRasterRenderer.Enabled = false;
				  menuItemThemeNewClassPoint.Enabled = false;
				  menuItemThemeNewClassIcon.Enabled = false;
				  menuItemThemeNewClassLine.Enabled = true;
				  menuItemThemeNewClassPolygon.Enabled = false;
					menuItemThemeRendLabel.Enabled = true;
				break;

				case LevelType.Surface:
				  menuItemThemePointRenderer.Enabled = false;
				  menuItemThemeLineRenderer.Enabled = true;
				  menuItemThemeCompoundLineRenderer.Enabled = true;
				  menuItemThemeIconRenderer.Enabled = false;
				  menuItemThemePolygonRenderer.Enabled = true;
				  menuItemThemeRasterRenderer.Enabled = true;
				  menuItemThemeNewClassPoint.Enabled = false;
				  menuItemThemeNewClassIcon.Enabled = false;
				  menuItemThemeNewClassLine.Enabled = true;
				  menuItemThemeNewClassPolygon.Enabled = true;
					menuItemThemeRendLabel.Enabled = true;
				break;

				case LevelType.Vertex:
				  menuItemThemePointRenderer.Enabled = true;
				  menuItemThemeLineRenderer.Enabled = false;
				  menuItemThemeCompoundLineRenderer.Enabled = false;
				  menuItemThemeIconRenderer.Enabled = true;
				  menuItemThemePolygonRenderer.Enabled = false;
				  menuItemThemeRasterRenderer.Enabled = false;
				  menuItemThemeNewClassPoint.Enabled = true;
				  menuItemThemeNewClassIcon.Enabled = true;
				  menuItemThemeNewClassLine.Enabled = false;
				  menuItemThemeNewClassPolygon.Enabled = false;
					menuItemThemeRendLabel.Enabled = true;
				break;

				case LevelType.Area:
				  menuItemThemePointRenderer.Enabled = false;
				  menuItemThemeLineRenderer.Enabled = false;
				  menuItemThemeCompoundLineRenderer.Enabled = false;
				  menuItemThemeIconRenderer.Enabled = false;
				  menuItemThemePolygonRenderer.Enabled = true;
				  menuItemThemeRasterRenderer.Enabled = true;
				  menuItemThemeNewClassPoint.Enabled = false;
				  menuItemThemeNewClassIcon.Enabled = false;
				  menuItemThemeNewClassLine.Enabled = false;
				  menuItemThemeNewClassPolygon.Enabled = false;
					menuItemThemeRendLabel.Enabled = true;
				break;

			}
		}

		/// <summary>
		/// The sender is compared with each renderer item, and at most one comparison matches. A
		/// sender that matches none leaves the renderer null, and the method returns without
		/// touching the theme.
		/// </summary>
		private void menuItemThemeNewRenderer_Click(object sender, EventArgs e)
		{

			Theme lt = SelectedTheme;
			IRenderer pIRenderer = null;

			if (sender == menuItemThemePointRenderer)
				pIRenderer = new PointRenderer();

			if (sender == menuItemThemeLineRenderer)
				pIRenderer = new LineRenderer();

			if (sender == menuItemThemeCompoundLineRenderer)
				pIRenderer = new CompoundLineRenderer();

			if (sender == menuItemThemeIconRenderer)
				pIRenderer = new IconRenderer();

			if (sender == menuItemThemePolygonRenderer)
				pIRenderer = new PolygonRenderer();

			if (sender == menuItemThemeRasterRenderer)
				pIRenderer = new ImageRenderer();

			if (sender == menuItemThemeRendLabel)
				pIRenderer = new LabelRenderer();

			if (pIRenderer == null) return;

			// The new renderer is assigned before the dialog opens; the previous one is restored if
			// the dialog is cancelled.
			IRenderer oldRenderer = lt.RENDERER;
			// The new renderer is put on the theme before the dialog opens. This lets the dialog
			// see the theme already using it.
			lt.RENDERER = pIRenderer;
			if (RendererTools.ShowDialogProperties(pIRenderer, this) == DialogResult.OK)
			{
				ItemTheme item = ((ItemTheme)thmCustomListBox1.SelectedItem);
				item.GeoTheme = lt;

				OnThemeRendererChange();

				this.Refresh();
				OnMapChange();
			}
			else
			{
				lt.RENDERER = oldRenderer;
			}

			// The Edit item's enabled state is refreshed from lt.Renderer after both OK and
			// Cancel.
			menuItemRendererEdit.Enabled = ! (lt.Renderer == null);
		}

		private void menuItemThemeDelete_Click(object sender, EventArgs e)
		{
			RemoveSelectedTheme();
		}

		private void menuItemThemeVisible_Click(object sender, EventArgs e)
		{
			Theme lt = SelectedTheme;

			// Visualizza means the theme is currently hidden, so clicking it shows the theme. The
			// text is flipped at once so that it matches the new state.
			if (menuItemThemeVisible.Text == "Visualizza")
			{
				lt.Visible = true;
				menuItemThemeVisible.Text = "Nascondi";
			}
			else
			{
				lt.Visible = false;
				menuItemThemeVisible.Text = "Visualizza";
			}

			// Only the selected row is repainted. MapRedraw is raised instead of MapChanged, as
			// with a double-click toggle.
			thmCustomListBox1.RefreshSelectedItem();
      OnMapRedraw();
		}

		private void contextMenuTheme_Opening(object sender, System.ComponentModel.CancelEventArgs e)
		{
			// Build MBR is always hidden, whatever theme is selected.
			menuItemThemeBuildMBR.Visible = false;

			Theme lt = SelectedTheme;
			if (lt == null)
			{
				// The menu does not open without a selection. That is why the menu handlers can
				// dereference SelectedTheme without checking for null.
				e.Cancel = true;
				return;
			}

			// The Visible item's text is set here from the theme's state.
			// menuItemThemeVisible_Click reads that text back as the current state, so the two
			// must stay in step.
			if (SelectedTheme.Visible)
				menuItemThemeVisible.Text = "Nascondi";
			else
				menuItemThemeVisible.Text = "Visualizza";

			// Edit is enabled only when the theme already has a renderer.
			menuItemRendererEdit.Enabled = ! (lt.Renderer == null);
		}

		private void thmCustomListBox1_SelectedIndexChanged(object sender, EventArgs e)
		{
			// A deselect stores -1 and raises nothing.
			if (this.thmCustomListBox1.SelectedIndex == -1)
			{
				_oldSelect = this.thmCustomListBox1.SelectedIndex;
			}
			else
			{
				// SelectTheme is raised only when the index actually changes. Resetting to -1 on
				// deselect lets the same row raise it again when it is picked next.
				if (_oldSelect != this.thmCustomListBox1.SelectedIndex)
				{
					_oldSelect = this.thmCustomListBox1.SelectedIndex;
					OnSelectTheme();
				}
			}
		}

		private void menuItemRendererEdit_Click(object sender, EventArgs e)
		{
			EditRenderer(this.SelectedTheme);
		}

		/// <summary>
		/// Runs after the list's internal drag reorders its rows. It does nothing without a map or
		/// with an empty list.
		/// </summary>
		private void thmCustomListBox1_OrderListChange()
		{
			if (_map == null) return;

			if (thmCustomListBox1.Items.Count == 0) return;

			// The row count is read before Themes is cleared, so DisplayOrder is computed from the
			// number of rows shown.
			int count = thmCustomListBox1.Items.Count;
      // Themes is cleared and refilled in list order, so after a drag the map's collection matches
      // what the user sees.
      _map.Themes.Clear();
      for (int i = thmCustomListBox1.Items.Count - 1; i > -1; i--)
      {
        ItemTheme item = ((ItemTheme)thmCustomListBox1.Items[i]);
        // Every theme that is reordered is marked as edited.
        if (!item.GeoTheme.RegisterEdit)
          item.GeoTheme.RegisterEdit = true;
        // Rebuilds Themes from the bottom row up, so the bottom row gets DisplayOrder 0 and the
        // top row gets count - 1. With 3 rows, i = 2 gives 0 and i = 0 gives 2.
        item.GeoTheme.DisplayOrder = (count - (i + 1));
				// The bottom row is added first, so Themes[0] is again the bottom row. That keeps
				// the reversal LoadMap relies on without needing a reload.
				_map.Themes.Add(item.GeoTheme);
      }

		}

    #endregion // ~ Events

	}
}
