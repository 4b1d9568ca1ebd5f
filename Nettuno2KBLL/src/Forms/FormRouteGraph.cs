/*
 * Shows a depth profile of either a Route or a list of PointN2K in elevationRouteGraph1. The user
 * picks an x-axis window width from a combo box and pages left or right through it, and the points
 * inside the visible window are drawn on the map as temporary circle markers. LoadRoute or
 * LoadPoints must run before any scale or paging handler: each sets _Route or _points, clears the
 * other, and fills the scale combo. Every x-range change ends in UpdateLabelScaleView, which
 * redraws the markers through UpdateTempDrawItem. The marker list is static, so all instances
 * share it, and closing the form removes the markers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.Graphs;
using Nettuno2KBLL.Controls;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GPS;

namespace Nettuno2KBLL.Forms
{
    public class FormRouteGraph : ThmForm
    {
        /// <summary>
        /// Handles of the markers this form added to the map, kept so they can be removed by ID;
        /// being static, they are shared by every instance of the form.
        /// </summary>
        private static List<TempDrawItem> mBatimetricPoints = new List<TempDrawItem>();
        private Route _Route;
        private List<PointN2K> _points;
        private LineString _pointsLine;
        private BindingSource bindingDAL;
        private ThmGroupPanel thmGroupPanel1;
        private ElevationRouteGraph elevationRouteGraph1;
        private ThmPanel thmPanel2;
        private ThmHtmlLabel lblRotta;
        private ThmProgressBar pgrRotta;
        private ThmHtmlLabel thmHtmlLabel1;
        private ThmComboBox cmbViewScaleX;
        private ThmHtmlLabel lblScaleViewStep;
        private ThmButtonStandard btnMoveRightGraph;
        private ThmButtonStandard btnMoveLeftGraph;
        /// <summary>
        /// Marker style for the map points, configured in the constructor as an 8-size royal-blue
        /// circle with a dark-blue border.
        /// </summary>
        private PointRenderer mRend = new PointRenderer();
        private IContainer components = null;
        #region Init
        public FormRouteGraph()
        {
            InitializeComponent();
            InitLanguage();
            mRend.Size = 8;
            mRend.Symbol = PointSymbol.Circle;
            mRend.FillColor = Color.RoyalBlue;
            mRend.BorderColor = Color.DarkBlue;
            mRend.LineWidth = 2;
        }

        private void InitLanguage()
        {
            Text = Language.LanguageStrings.FormRouteGraph_Text;
            TextHtml = Language.LanguageStrings.FormRouteGraph_Text;
            thmGroupPanel1.Text = Language.LanguageStrings.FormRouteGraph_thmGroupPanel1;
            thmHtmlLabel1.Text = Language.LanguageStrings.FormRouteGraph_thmHtmlLabel1;
        }

        /// <summary>
        /// The first item has value 0, meaning the full length; the fixed widths are offered only
        /// when the length exceeds them, so a length of 35 offers full, 10 m and 20 m.
        /// </summary>
        private void LoadViewScale()
        {
            cmbViewScaleX.Items.Clear();
            cmbViewScaleX.Items.Add(new ScaleViewGraph(Language.LanguageStrings.FormRouteGraph_cmbViewScaleX_Item1, 0));
            // _pointsLine is built only by LoadPoints, so _Route or _pointsLine must already be
            // set when this runs.
            double length = _Route != null ? _Route.Length : _pointsLine.Length;
            if (length > 10)
                cmbViewScaleX.Items.Add(new ScaleViewGraph("10 m", 10));
            if (length > 20)
                cmbViewScaleX.Items.Add(new ScaleViewGraph("20 m", 20));
            if (length > 50)
                cmbViewScaleX.Items.Add(new ScaleViewGraph("50 m", 50));
            if (length > 100)
                cmbViewScaleX.Items.Add(new ScaleViewGraph("100 m", 100));
            cmbViewScaleX.SelectedIndex = 0;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Takes the route path: _points is cleared so the handlers and UpdateTempDrawItem use
        /// _Route for lengths and markers.
        /// </summary>
        public void LoadRoute(Route r)
        {
            TextHtml = Language.LanguageStrings.FormRouteGraph_Text;
            _points = null;
            _Route = r;
            elevationRouteGraph1.LoadRoute(r);
            LoadViewScale();
            lblRotta.Text = string.Format( Language.LanguageStrings.FormRouteGraph_lblRotta, r.ToString(), r.Length.ToString("N"), r.CompleteLenght.ToString("N"));
            pgrRotta.Visible = true;
            // CompleteProgress is truncated to an int for the progress bar, so 67.9 shows as 67.
            pgrRotta.ProgressValue = (int)r.CompleteProgress;
            UpdateLabelScaleView();
        }

        /// <summary>
        /// Takes the loose-points path: _Route is cleared and the progress bar is hidden, since
        /// completion only applies to a route.
        /// </summary>
        public void LoadPoints(List<PointN2K> points)
        {
            TextHtml = Language.LanguageStrings.FormRouteGraph_Text1;
            _Route = null;
            _points = points;
            elevationRouteGraph1.LoadPoints(_points);

            // crea la linea per il calolo della distanza tra gli elementi;
            List<Coordinate> coords = new List<Coordinate>();
            // Each point must have at least one entry in BatimetricPoints; the line through the
            // first entries supplies the total length used for axis limits and the header label.
            foreach (PointN2K p in _points)
                coords.Add(p.BatimetricPoints[0].Coordinate);
            _pointsLine = new LineString(coords.ToArray());
            
            LoadViewScale();
            lblRotta.Text = string.Format(Language.LanguageStrings.FormRouteGraph_lblRotta1, _points.Count, _pointsLine.Length.ToString("N"));
            pgrRotta.Visible = false;
            UpdateLabelScaleView();
        }

        #endregion

        /// <summary>
        /// A value of 0 hides the paging controls and zooms to the whole length; any other value
        /// zooms to [0, width], so picking 20 m shows 0 to 20.
        /// </summary>
        private void cmbViewScaleX_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (cmbViewScaleX.SelectedItem == null)
                return;
            ScaleViewGraph vs = (ScaleViewGraph) cmbViewScaleX.SelectedItem;
            if (vs.Value == 0)
            {
                btnMoveLeftGraph.Visible = false;
                btnMoveRightGraph.Visible = false;
                lblScaleViewStep.Visible = false;
            }
            else
            {
                btnMoveLeftGraph.Visible = true;
                btnMoveRightGraph.Visible = true;
                lblScaleViewStep.Visible = true;
            }
            elevationRouteGraph1.SetZoomXAxis(0, vs.Value == 0 ? (_Route != null ? _Route.Length : _pointsLine.Length) : vs.Value, true);
            UpdateLabelScaleView();
        }

        private void UpdateLabelScaleView()
        {
            // Min and max are truncated to ints, so a window of 20.7 to 40.3 reads "20 - 40".
            lblScaleViewStep.Text = string.Format("{0} - {1}", (int)elevationRouteGraph1.GraphPane.XAxis.Scale.Min, (int)elevationRouteGraph1.GraphPane.XAxis.Scale.Max);
            UpdateTempDrawItem();
        }

        #region Azioni su scala dei dati visualizzati

        /// <summary>
        /// Combo item pairing the display text with a window width; ToString supplies the text the
        /// combo shows.
        /// </summary>
        private class ScaleViewGraph
        {
            private string mDesc;
            private int _value;

            public ScaleViewGraph(string desc, int value)
            {
                mDesc = desc;
                Value = value;
            }

            public override string ToString()
            {
                return mDesc;
            }

            public int Value
            {
                get { return _value; }
                set { _value = value; }
            }
        }

        /// <summary>
        /// Pages one window width back: with Min 40 and width 20 the new range is [20, 40]. Nothing
        /// happens when Min is exactly 0.
        /// </summary>
        private void btnMoveLeftGraph_Click(object sender, EventArgs e)
        {
            if (elevationRouteGraph1.GraphPane.XAxis.Scale.Min == 0)
                return;
            ScaleViewGraph vs = (ScaleViewGraph) cmbViewScaleX.SelectedItem;

            elevationRouteGraph1.SetZoomXAxis(elevationRouteGraph1.GraphPane.XAxis.Scale.Min - vs.Value, elevationRouteGraph1.GraphPane.XAxis.Scale.Min, true);
            UpdateLabelScaleView();
        }

        private void btnMoveRightGraph_Click(object sender, EventArgs e)
        {
            // The end of the data is detected by exact equality for a route, and by rounding both
            // values to two decimals for loaded points.
            if (_Route != null && elevationRouteGraph1.GraphPane.XAxis.Scale.Max == _Route.Length)
                return;
            if (_pointsLine != null && Math.Round(elevationRouteGraph1.GraphPane.XAxis.Scale.Max,2) == Math.Round(_pointsLine.Length,2))
                return;

            ScaleViewGraph vs = (ScaleViewGraph)cmbViewScaleX.SelectedItem;

            // The new upper bound is capped at the total length: with Max 90, width 20 and length
            // 100, the range becomes [90, 100] rather than [90, 110].
            double max = elevationRouteGraph1.GraphPane.XAxis.Scale.Max + vs.Value;
            if (_Route != null)
            {
                if (max > _Route.Length)
                    max = _Route.Length;
            }
            else
            {
                if (max > _pointsLine.Length)
                    max = _pointsLine.Length;
            }
            elevationRouteGraph1.SetZoomXAxis(elevationRouteGraph1.GraphPane.XAxis.Scale.Max, max, true);
            UpdateLabelScaleView();
        }

        #endregion

        /// <summary>
        /// Removes the previous markers, adds one for each point whose distance from the start lies
        /// inside the visible x range (both ends included), then refreshes the map once.
        /// </summary>
        private void UpdateTempDrawItem()
        {
            ClearTempDrawItems();

            // Disegna Dati Shape
            if (_Route != null)
            {
                // The route is resolved into lists of PointOnRoute using the project's maximum
                // segment length; each item carries its own DistanceFromStart.
                List<List<PointOnRoute>> batimetriche = _Route.GetCompletePointsRoute(Main.CurrentProject.MaxLengthSegmentRoute);
                if (batimetriche != null)
                {
                    foreach (List<PointOnRoute> shape in batimetriche)
                    {
                        for (int i = 0; i < shape.Count; i++)
                        {
                            if (shape[i].DistanceFromStart >= elevationRouteGraph1.GraphPane.XAxis.Scale.Min &&
                                shape[i].DistanceFromStart <=
                                elevationRouteGraph1.GraphPane.XAxis.Scale.Max)
                                mBatimetricPoints.Add(RendererN2KObjects.GeoController.AddTemporaryDrawItem(new GeoPoint(shape[i].PointN2K.Location), mRend));
                        }
                    }
                }
            }
            else
            {
                // disegna dati caricati
                double distance = 0;
                // For loaded points the first point sits at distance 0, so _points must not be
                // empty.
                if (distance >= elevationRouteGraph1.GraphPane.XAxis.Scale.Min &&
                    distance <= elevationRouteGraph1.GraphPane.XAxis.Scale.Max)
                    mBatimetricPoints.Add(RendererN2KObjects.GeoController.AddTemporaryDrawItem(new GeoPoint(_points[0].Location), mRend));

                for (int i = 1; i < _points.Count; i++)
                {
                    // Distances accumulate between consecutive Locations, so points 5 and 7 apart
                    // give 0, 5 and 12.
                    distance += _points[i].Location.Distance(_points[i - 1].Location);
                    if (distance >= elevationRouteGraph1.GraphPane.XAxis.Scale.Min &&
                        distance <= elevationRouteGraph1.GraphPane.XAxis.Scale.Max)
                        mBatimetricPoints.Add(RendererN2KObjects.GeoController.AddTemporaryDrawItem(new GeoPoint(_points[i].Location), mRend));
                }

            }
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Each stored marker is removed from the map by its ID, then the list is replaced with an
        /// empty one.
        /// </summary>
        private void ClearTempDrawItems()
        {
            if (mBatimetricPoints != null)
            {
                foreach (TempDrawItem t in mBatimetricPoints)
                    RendererN2KObjects.GeoController.RemoveTemporaryDrawItem(t.ID);
            }
            mBatimetricPoints = new List<TempDrawItem>();
        }

        /// <summary>
        /// Clears the markers and refreshes the map so no markers from this form stay on the map
        /// after it closes.
        /// </summary>
        private void FormRouteGraph_FormClosing(object sender, FormClosingEventArgs e)
        {
            ClearTempDrawItems();
            RendererN2KObjects.GeoController.RefreshView();
        }

        /// <summary>
        /// Disposes the designer container, which owns bindingDAL, before the base form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout and wires the combo selection, both paging clicks and FormClosing to
        /// the handlers above.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new Container();
            this.thmGroupPanel1 = new ThmGroupPanel();
            this.lblScaleViewStep = new ThmHtmlLabel();
            this.btnMoveRightGraph = new ThmButtonStandard();
            this.btnMoveLeftGraph = new ThmButtonStandard();
            this.cmbViewScaleX = new ThmComboBox();
            this.thmHtmlLabel1 = new ThmHtmlLabel();
            this.elevationRouteGraph1 = new ElevationRouteGraph();
            this.thmPanel2 = new ThmPanel();
            this.lblRotta = new ThmHtmlLabel();
            this.pgrRotta = new ThmProgressBar();
            this.bindingDAL = new BindingSource(this.components);
            this.thmGroupPanel1.SuspendLayout();
            this.thmPanel2.SuspendLayout();
            ((ISupportInitialize)(this.bindingDAL)).BeginInit();
            this.SuspendLayout();
            // 
            // thmGroupPanel1
            // 
            this.thmGroupPanel1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.thmGroupPanel1.BackColor = Color.Transparent;
            this.thmGroupPanel1.Controls.Add(this.lblScaleViewStep);
            this.thmGroupPanel1.Controls.Add(this.btnMoveRightGraph);
            this.thmGroupPanel1.Controls.Add(this.btnMoveLeftGraph);
            this.thmGroupPanel1.Controls.Add(this.cmbViewScaleX);
            this.thmGroupPanel1.Controls.Add(this.thmHtmlLabel1);
            this.thmGroupPanel1.Controls.Add(this.elevationRouteGraph1);
            this.thmGroupPanel1.ForeColor = Color.Black;
            this.thmGroupPanel1.Image = null;
            this.thmGroupPanel1.Location = new System.Drawing.Point(7, 85);
            this.thmGroupPanel1.Name = "thmGroupPanel1";
            this.thmGroupPanel1.Padding = new Padding(3);
            this.thmGroupPanel1.ShowButton = false;
            this.thmGroupPanel1.Size = new Size(815, 479);
            this.thmGroupPanel1.TabIndex = 9;
            this.thmGroupPanel1.Text = "Profilo Batimetrico";
            // 
            // lblScaleViewStep
            // 
            this.lblScaleViewStep.BackColor = Color.Transparent;
            this.lblScaleViewStep.Location = new System.Drawing.Point(172, 55);
            this.lblScaleViewStep.Name = "lblScaleViewStep";
            this.lblScaleViewStep.Size = new Size(81, 23);
            this.lblScaleViewStep.TabIndex = 5;
            this.lblScaleViewStep.TabStop = false;
            this.lblScaleViewStep.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnMoveRightGraph
            // 
            this.btnMoveRightGraph.BackColor = Color.Transparent;
            this.btnMoveRightGraph.ForeColor = SystemColors.ControlText;
            this.btnMoveRightGraph.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnMoveRightGraph.Kind = eButtonStandard.ArrowRight;
            this.btnMoveRightGraph.KindSize = eButtonStandardSize.Size16;
            this.btnMoveRightGraph.Location = new System.Drawing.Point(259, 55);
            this.btnMoveRightGraph.Name = "btnMoveRightGraph";
            this.btnMoveRightGraph.Size = new Size(26, 23);
            this.btnMoveRightGraph.TabIndex = 4;
            this.btnMoveRightGraph.UseVisualStyleBackColor = true;
            this.btnMoveRightGraph.Click += new EventHandler(this.btnMoveRightGraph_Click);
            // 
            // btnMoveLeftGraph
            // 
            this.btnMoveLeftGraph.BackColor = Color.Transparent;
            this.btnMoveLeftGraph.ForeColor = SystemColors.ControlText;
            this.btnMoveLeftGraph.ImageAlign = ContentAlignment.MiddleLeft;
            this.btnMoveLeftGraph.Kind = eButtonStandard.ArrowLeft;
            this.btnMoveLeftGraph.KindSize = eButtonStandardSize.Size16;
            this.btnMoveLeftGraph.Location = new System.Drawing.Point(140, 55);
            this.btnMoveLeftGraph.Name = "btnMoveLeftGraph";
            this.btnMoveLeftGraph.Size = new Size(26, 23);
            this.btnMoveLeftGraph.TabIndex = 3;
            this.btnMoveLeftGraph.UseVisualStyleBackColor = true;
            this.btnMoveLeftGraph.Click += new EventHandler(this.btnMoveLeftGraph_Click);
            // 
            // cmbViewScaleX
            // 
            this.cmbViewScaleX.DropDownWidth = 128;
            this.cmbViewScaleX.FontSize = 10F;
            this.cmbViewScaleX.ItemHeight = 21;
            this.cmbViewScaleX.Location = new System.Drawing.Point(6, 55);
            this.cmbViewScaleX.Name = "cmbViewScaleX";
            this.cmbViewScaleX.ShowAddButton = false;
            this.cmbViewScaleX.Size = new Size(128, 18);
            this.cmbViewScaleX.TabIndex = 2;
            this.cmbViewScaleX.UseDefaultHeight = false;
            this.cmbViewScaleX.SelectedIndexChanged += new EventHandler(this.cmbViewScaleX_SelectedIndexChanged);
            // 
            // thmHtmlLabel1
            // 
            this.thmHtmlLabel1.BackColor = Color.Gainsboro;
            this.thmHtmlLabel1.Location = new System.Drawing.Point(6, 29);
            this.thmHtmlLabel1.Name = "thmHtmlLabel1";
            this.thmHtmlLabel1.Size = new Size(279, 20);
            this.thmHtmlLabel1.TabIndex = 1;
            this.thmHtmlLabel1.TabStop = false;
            this.thmHtmlLabel1.Text = "Scala di visualizzazione";
            this.thmHtmlLabel1.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // elevationRouteGraph1
            // 
            this.elevationRouteGraph1.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            this.elevationRouteGraph1.EditButtons = MouseButtons.Left;
            this.elevationRouteGraph1.IsAntiAlias = false;
            this.elevationRouteGraph1.IsEnableHEdit = true;
            this.elevationRouteGraph1.IsEnableSelection = true;
            this.elevationRouteGraph1.IsEnableVEdit = true;
            this.elevationRouteGraph1.IsShowPointValues = true;
            this.elevationRouteGraph1.Location = new System.Drawing.Point(6, 90);
            this.elevationRouteGraph1.Name = "elevationRouteGraph1";
            this.elevationRouteGraph1.ScrollGrace = 0D;
            this.elevationRouteGraph1.ScrollMaxX = 0D;
            this.elevationRouteGraph1.ScrollMaxY = 0D;
            this.elevationRouteGraph1.ScrollMaxY2 = 0D;
            this.elevationRouteGraph1.ScrollMinX = 0D;
            this.elevationRouteGraph1.ScrollMinY = 0D;
            this.elevationRouteGraph1.ScrollMinY2 = 0D;
            this.elevationRouteGraph1.Size = new Size(802, 380);
            this.elevationRouteGraph1.TabIndex = 0;
            // 
            // thmPanel2
            // 
            this.thmPanel2.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.thmPanel2.BackColor = Color.Transparent;
            this.thmPanel2.Controls.Add(this.lblRotta);
            this.thmPanel2.Controls.Add(this.pgrRotta);
            this.thmPanel2.Location = new System.Drawing.Point(7, 8);
            this.thmPanel2.Name = "thmPanel2";
            this.thmPanel2.Padding = new Padding(3);
            this.thmPanel2.Size = new Size(815, 71);
            this.thmPanel2.TabIndex = 8;
            // 
            // lblRotta
            // 
            this.lblRotta.BackColor = Color.Transparent;
            this.lblRotta.FontSize = 12F;
            this.lblRotta.Location = new System.Drawing.Point(6, 6);
            this.lblRotta.Name = "lblRotta";
            this.lblRotta.Size = new Size(673, 30);
            this.lblRotta.TabIndex = 3;
            this.lblRotta.TabStop = false;
            // 
            // pgrRotta
            // 
            this.pgrRotta.Anchor = AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right;
            this.pgrRotta.BackColor = Color.Transparent;
            this.pgrRotta.ForeColor = Color.Black;
            this.pgrRotta.Location = new System.Drawing.Point(6, 42);
            this.pgrRotta.Name = "pgrRotta";
            this.pgrRotta.ShowText = true;
            this.pgrRotta.Size = new Size(802, 18);
            this.pgrRotta.TabIndex = 2;
            this.pgrRotta.TabStop = false;
            this.pgrRotta.UseDefaultHeight = false;
            // 
            // FormRouteGraph
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(831, 571);
            this.Controls.Add(this.thmGroupPanel1);
            this.Controls.Add(this.thmPanel2);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.MinimumSize = new Size(837, 600);
            this.Name = "FormRouteGraph";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Tag = "Rotta";
            this.Text = "Rotta";
            this.TextHtml = "Rotta";
            this.FormClosing += new FormClosingEventHandler(this.FormRouteGraph_FormClosing);
            this.thmGroupPanel1.ResumeLayout(false);
            this.thmPanel2.ResumeLayout(false);
            ((ISupportInitialize)(this.bindingDAL)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
