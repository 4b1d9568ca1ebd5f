/*
 * Draws a depth profile along a path on a ZedGraph pane. Distance travelled goes on X and depth,
 * negated, goes on Y, so the seabed line falls below a filled water-level line at Y = 0.
 * LoadPoints builds one profile curve from a point list by summing the distances between
 * consecutive locations. LoadRoute draws one profile curve per sub-list of a Route's points. Both
 * clear the pane, set the axis ranges and add the water line before the curves labelled "Profilo".
 * SetZoomXAxis later narrows the X range, can refit the Y minimum to the visible profile points
 * and resizes their symbols.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.Graphs;
using ZedGraph;
using it.Soldevia.FX.Utils;

namespace Nettuno2KBLL.Controls
{
    public class ElevationRouteGraph : ThmGraphControl
    {
        /// <summary>
        /// Assigned by LoadRoute, even when null; nothing else in this class reads it.
        /// </summary>
        private Route mRoute;

		/// <summary>
        /// Inizializza un nuovo grafico del profilo del percorso
		/// </summary>
        public ElevationRouteGraph()
            : base()
        {            
            InitializeComponent();

            // recupera l'oggetto che gestisce i grafici
            GraphPane myPane = GraphPane;

            // imposta titoli dei bordi grafico
            myPane.Border.IsVisible = false;
            myPane.XAxis.Title.Text = "Distanza (m)";
            myPane.YAxis.Title.Text = "Profondità (m)";

            // The titles set just above are cleared here, so the axes are drawn without title
            // text.
            myPane.XAxis.Title.Text = "";
            myPane.YAxis.Title.Text = "";

            // Initial range used until LoadPoints or LoadRoute sets one from real data.
            myPane.XAxis.Scale.Max = 1000;
            myPane.YAxis.Scale.Max = 100;

            myPane.XAxis.MajorGrid.IsVisible = true;
            myPane.YAxis.MajorGrid.IsVisible = true;

            // Hides the X axis line itself while its major grid stays visible.
            myPane.XAxis.Color = Color.Transparent;
            
            myPane.XAxis.MajorGrid.Color = Color.FromArgb(100, 100, 100);
            myPane.YAxis.MajorGrid.Color = Color.FromArgb(100, 100, 100);
            // The water-level curve added by the load methods already marks Y = 0.
            myPane.YAxis.MajorGrid.IsZeroLine = false;

            myPane.Legend.IsVisible = false;
            // Recomputes the scales and layout from the settings above.
            AxisChange();
        }
        
        /// <summary>
        /// Needs at least one point, because points[0] is read before the loop. Any previous curves
        /// are replaced.
        /// </summary>
        public void LoadPoints(List<PointN2K> points)
        {
            // Recupera l'oggetto contenente i grafici
            GraphPane myPane = GraphPane;

            // recupera dati
            double[] x = new double[points.Count];
            double[] y = new double[points.Count];

            double TotDist = 0;
            double MaxDepth = 0;
            x[0] = 0;
            // Depths are stored positive downward and plotted negated, so deeper points appear
            // lower. MaxDepth starts at 0, so it never goes below zero.
            y[0] = points[0].Depth * -1 ;
            MaxDepth = Math.Max(points[0].Depth, MaxDepth);

            for (int n = 1; n < points.Count; n++)
            {
                // X is the running total of leg lengths. For legs of 10 and 15 the points sit at X
                // = 0, 10 and 25.
                TotDist += points[n].Location.Distance(points[n - 1].Location);
                x[n] = TotDist;
                MaxDepth = Math.Max(points[n].Depth, MaxDepth);
                y[n] = points[n].Depth * -1;                
            }

            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = TotDist;

            // cancella l'eventuale grafico precedente
            ((List<CurveItem>)myPane.CurveList).Clear();

            // Leaves 5% margin below the deepest point and a small band above the surface. For
            // MaxDepth 20 the minimum is -21 and the maximum is 1.05.
            myPane.YAxis.Scale.Min = MaxDepth * -1;
            myPane.YAxis.Scale.Min = myPane.YAxis.Scale.Min * 1.05;
            myPane.YAxis.Scale.Max = (myPane.YAxis.Scale.Min * 0.05) * -1;
            // A zero minimum, meaning all depths are 0 or less, falls back to a fixed -5 to 5
            // range so the axis is not collapsed.
            if (myPane.YAxis.Scale.Min == 0)
            {
                myPane.YAxis.Scale.Min = -5;
                myPane.YAxis.Scale.Max = 5;
            }
            
            // Aggiunge la linea del livello dell'acqua
            LineItem curve = myPane.AddCurve("Livello dell'acqua", new double[]{0,TotDist}, new double[] { 0, 0 },
                Color.FromArgb(42, 110, 187), SymbolType.None);
            curve.Line.Width = 2.5f;
            curve.Line.Fill = new Fill(Color.FromArgb(100, 223, 236, 245));
            curve.Line.IsSmooth = false;


            // Aggiunge il grafico del profilo
            curve = myPane.AddCurve("Profilo", x, y, Color.FromArgb(114, 77, 12), SymbolType.Circle);
            // The profile is added after the water line, so the pane holds more than one curve.
            // GetCurveProfilo and SetZoomXAxis check for that count and find the profile by its
            // "Profilo" label.
            curve.Line.Width = 3f;
            curve.Line.IsAntiAlias = true;
            curve.Line.Fill = new Fill(Color.FromArgb(202, 147, 0));
            curve.Line.IsSmooth = false;

            curve.Symbol.Fill = new Fill(Color.White);
            curve.Symbol.Size = 4f;
            curve.Symbol.Border.Width = 1;

            AxisChange();

            // The repaint is posted to the control's message loop instead of running inline. This
            // needs the window handle to exist.
            BeginInvoke((MethodInvoker)delegate()
            {
                // Aggiorna l'immagine del grafico
                this.Refresh();
            });

        }

        /// <summary>
        /// A null route returns before anything is cleared, so the current graph stays on screen.
        /// </summary>
        public void LoadRoute(Route route)
        {
            mRoute = route;
            // Away from every route there is no route to draw.
            if (mRoute == null) return;

            // Recupera l'oggetto contenente i grafici
            GraphPane myPane = GraphPane;
            // X spans the route's own Length rather than a sum of point distances.
            myPane.XAxis.Scale.Min = 0;
            myPane.XAxis.Scale.Max = mRoute.Length;

            // cancella l'eventuale grafico precedente
            ((List<CurveItem>)myPane.CurveList).Clear();

            myPane.YAxis.Scale.Min = mRoute.GetMaxDepth() * -1;
            myPane.YAxis.Scale.Min = myPane.YAxis.Scale.Min * 1.05;
            myPane.YAxis.Scale.Max = (myPane.YAxis.Scale.Min * 0.05) * -1;
            if (myPane.YAxis.Scale.Min == 0)
            {
                myPane.YAxis.Scale.Min = -5;
                myPane.YAxis.Scale.Max = 5;
            }

            // Aggiunge la linea del livello dell'acqua
            LineItem curve = myPane.AddCurve("Livello dell'acqua", new double[] { 0, mRoute.Length }, new double[] { 0, 0 },
                Color.FromArgb(42, 110, 187), SymbolType.None);
            curve.Line.Width = 2.5f;
            curve.Line.Fill = new Fill(Color.FromArgb(100,223,236,245));
            curve.Line.IsSmooth = false;

            // Each sub-list becomes a separate curve, so the profile is not joined across
            // sub-lists. A null result leaves only the water line.
            List<List<PointOnRoute>> pntRoute = route.GetCompletePointsRoute(Main.CurrentProject.MaxLengthSegmentRoute);

            if (pntRoute != null)
            {
                foreach (List<PointOnRoute> subPoints in pntRoute)
                {
                    // Recupera i dati
                    double[] x = new double[subPoints.Count];
                    double[] y = new double[subPoints.Count];

                    for (int n = 0; n < subPoints.Count; n++)
                    {
                        // DistanceFromStart is measured along the whole route, so every sub-curve
                        // lands at its true position on the shared X axis.
                        x[n] = subPoints[n].DistanceFromStart;
                        y[n] = subPoints[n].Depth * -1 ;
                    }

                    // Aggiunge il grafico del profilo
                    curve = myPane.AddCurve("Profilo", x, y, Color.FromArgb(114, 77, 12), SymbolType.Circle);
                    curve.Line.Width = 3f;
                    curve.Line.IsAntiAlias = true;
                    curve.Line.Fill = new Fill(Color.FromArgb(202, 147, 0));
                    curve.Line.IsSmooth = false;

                    curve.Symbol.Fill = new Fill(Color.White);
                    curve.Symbol.Size = 4f;
                    curve.Symbol.Border.Width = 1;
                }

            }

            AxisChange();
            BeginInvoke((MethodInvoker)delegate()
            {
                // Aggiorna l'immagine del grafico
                this.Refresh();
            });
        }

        /// <summary>
        /// Needs a loaded graph. When updateYAxis is true, only the Y minimum is refitted.
        /// </summary>
        public void SetZoomXAxis(double minX, double maxX, bool updateYAxis)
        {
            // imposta valori asse x
            GraphPane.XAxis.Scale.Min = minX;
            GraphPane.XAxis.Scale.Max = maxX;

            // Every curve labelled "Profilo" is scanned, over minX <= X < maxX. The axis
            // maximum is left unchanged.
            if (GraphPane.CurveList != null && ((List<CurveItem>)GraphPane.CurveList).Count > 1 && updateYAxis)
            {
                // Starting from 0 means the minimum never rises above the surface. If no point
                // falls in the range, newY stays 0 and the fallback gives -5.
                double newY = 0;

                // recupera dati
                foreach (CurveItem item in ((List<CurveItem>)GraphPane.CurveList))
                {
                    if (item.Label.Text != "Profilo")
                        continue;
                    for (int n = 0; n < item.NPts; n++)
                    {
                        PointPair pnt = item.Points[n];
                        if (pnt.X >= minX && pnt.X < maxX)
                            newY = Math.Min(newY, pnt.Y);
                    }
                }

                // For a lowest visible Y of -12, the minimum becomes -12.6.
                GraphPane.YAxis.Scale.Min = newY * 1.05;
                if (GraphPane.YAxis.Scale.Min == 0)
                    GraphPane.YAxis.Scale.Min = -5;

            }

            // Wider windows get small symbols. For a span of 30, such as 100 to 130, the points
            // get size 8 with a border of 2.
            if (maxX - minX > 50)
                UpdateSymbolSizeProfilo(4, 1f);
            else
                UpdateSymbolSizeProfilo(8, 2f);

            AxisChange();
            BeginInvoke((MethodInvoker)delegate()
            {
                // Aggiorna l'immagine del grafico
                this.Refresh();
            });
        }

        /// <summary>
        /// Returns the first curve labelled "Profilo", or null when the pane holds at most the
        /// water line.
        /// </summary>
        private LineItem GetCurveProfilo()
        {
            if (GraphPane.CurveList == null || ((List<CurveItem>)GraphPane.CurveList).Count <= 1)
                return null;

            LineItem profilo = null;
            foreach (CurveItem curve in ((List<CurveItem>)GraphPane.CurveList))
            {
                if (curve.Label.Text == "Profilo")
                {
                    profilo = (LineItem)curve;
                    break;
                }
            }
            return profilo;
        }

        /// <summary>
        /// Applies the size to every "Profilo" curve, so routes with several sub-curves stay
        /// consistent.
        /// </summary>
        private void UpdateSymbolSizeProfilo(int size, float borderWidth)
        {
            foreach (CurveItem curve in ((List<CurveItem>)GraphPane.CurveList))
            {
                if (curve.Label.Text != "Profilo") continue;
                ((LineItem)curve).Symbol.Size = size;
                ((LineItem)curve).Symbol.Border.Width = borderWidth;
            }
        }

        /// <summary>
        /// Designer-style setup that enables horizontal and vertical point editing and selection,
        /// and sets the default size.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.IsEnableHEdit = true;
            this.IsEnableSelection = true;
            this.IsEnableVEdit = true;
            this.Name = "ElevationRouteGraph";
            this.Size = new Size(450, 255);
            this.ResumeLayout(false);
        }
    }
}
