/*
 * Keeps the map overlays for routes, completed routes, marks, bathymetric points and the boat in
 * static renderers and lists shared by the whole application, and draws and hit-tests them on one
 * GeoView. InizializeGeoView must run first to store the view and hook its paint and double-click
 * events, and GeoController must be set before any Add, Remove or Clear call that registers or
 * unregisters items. Routes, completed routes, marks and mark labels are registered with the
 * controller as temporary draw items and also tracked here so they can be found and removed later
 * by their DalItem. Bathymetric points and the boat are never registered; this class paints them
 * itself from the view's paint events. A double-click picks the nearest route or mark inside a
 * small square around the cursor and opens its form.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.Geometries.Utilities;
using it.Soldevia.FX.Geo.Algorithm;
using it.Soldevia.FX.DAL;
using Nettuno2KBLL.Forms;

namespace Nettuno2KBLL
{
    public static class RendererN2KObjects
    {
        /// <summary>
        /// Null until InizializeGeoView runs; the event handlers and OpenItemForm read it without
        /// checking.
        /// </summary>
        private static GeoView mGeoView;
        /// <summary>
        /// Backing field for GeoController, assigned from outside; every register, remove, refresh
        /// and centering call goes through it.
        /// </summary>
        private static GeoViewController geocontroller;

        /// <summary>
        /// Plain style for routes; UpdateRendererNearestRoute swaps each route item between this
        /// and mRouteSelectRend.
        /// </summary>
        private static LineRenderer mRouteRend = new LineRenderer();
        private static CompoundLineRenderer mRouteSelectRend = new CompoundLineRenderer();
        /// <summary>
        /// Items registered for routes, used for double-click picking and nearest-route
        /// highlighting.
        /// </summary>
        private static List<TempDrawItem> mRoutesView = new List<TempDrawItem>();
        private static LineRenderer mRouteCompleteRend = new LineRenderer();
        /// <summary>
        /// Completed-route lines, matched to their route through DalItem.
        /// </summary>
        private static List<TempDrawItem> mRoutesCompleteView = new List<TempDrawItem>();
        private static IconRenderer mMarkRend = new IconRenderer();
        private static LabelRenderer mMarkLabelRend = new LabelRenderer();
        private static List<TempDrawItem> mMarksView = new List<TempDrawItem>();
        /// <summary>
        /// Labels are kept apart from icons because only marks with a note get one.
        /// </summary>
        private static List<TempDrawItem> mMarksLabelView = new List<TempDrawItem>();
        private static PointRenderer mBatimetricPointRend = new PointRenderer();

        /// <summary>
        /// Not registered with the controller; GeoView_BeforeBufferSave draws these.
        /// </summary>
        private static List<TempDrawItem> mBatimetricPoints = new List<TempDrawItem>();
        private static PointRenderer mBatimetricPointSelectedRend = new PointRenderer();
        /// <summary>
        /// Drawn by mGeoView_AfterDrawView, after the view itself.
        /// </summary>
        private static List<TempDrawItem> mBatimetricPointsSelected = new List<TempDrawItem>();
        public static BoatRenderer RendBoat = new BoatRenderer();
        /// <summary>
        /// Read once when the class is first used; UpdateRendererBatimetricPoint copies later
        /// changes of this field into the renderer.
        /// </summary>
        public static Color BatimetricPointRendFillColor = global::Nettuno2KBLL.Properties.Settings.Default.BatimetricPointRendFillColor;

        public static void InizializeGeoView(GeoView geoView)
        {
            mGeoView = geoView;

            mGeoView.BeforeBufferSave += new PaintEventHandler(GeoView_BeforeBufferSave);
            mGeoView.BeforeDrawMap += new EventHandler(GeoView_BeforeDrawMap);
            mGeoView.AfterDrawView += new PaintEventHandler(mGeoView_AfterDrawView);
            mGeoView.MouseDoubleClick += new MouseEventHandler(GeoView_MouseDoubleClick);
        }

        /// <summary>
        /// Runs after the view is drawn and paints selected bathymetric points and the boat; any
        /// exception is swallowed, so a failure only leaves these overlays undrawn for that paint.
        /// </summary>
        static void mGeoView_AfterDrawView(object sender, PaintEventArgs e)
        {
            try
            {
                List<it.Soldevia.FX.Geo.Geometries.Geometry> ge = new List<it.Soldevia.FX.Geo.Geometries.Geometry>();
                foreach (TempDrawItem t in mBatimetricPointsSelected)
                {
                    // Items from AddBatimetricPointSelectedView are MultiPoints, so they take the
                    // else branch and are kept or dropped as a whole by bounding-box overlap with
                    // the visible area.
                    if (t.Shape is GeoPoint)
                    {
                        if (mGeoView.DisplayMBR.Contains(t.Shape.Coordinates[0]))
                            ge.Add(t.Shape);
                    }
                    else
                    {
                        if (mGeoView.DisplayMBR.AnyInteract(t.Shape.MBRInternal))
                            ge.Add(t.Shape);
                    }
                }

                // The boat is drawn only when its first coordinate is visible, which for the
                // polygon outline is its first vertex; it is drawn before the selected points,
                // which come last.
                if (mBoatDrawItem != null)
                    if (mGeoView.DisplayMBR.Contains(mBoatDrawItem.Shape.Coordinates[0]))
                        mGeoView.DrawElement(mBoatDrawItem.Renderer, mBoatDrawItem.Shape, e.Graphics);

                mGeoView.DrawElements(mBatimetricPointSelectedRend, ge, e.Graphics);
            }
            catch { }
        }

        private static void GeoView_BeforeDrawMap(object sender, EventArgs e)
        {
        }

        /// <summary>
        /// Side, in pixels, of the square searched around a double-click.
        /// </summary>
        static int mSelectorWidth = 20;

        /// <summary>
        /// The pixel square is turned into a map envelope; a route qualifies when its bounding box
        /// touches it and a mark when its point lies inside it, and across both lists the item with
        /// the smallest distance wins. Example: a click at (100,100) searches pixels (90,90) to
        /// (110,110).
        /// </summary>
        private static void GeoView_MouseDoubleClick(object sender, MouseEventArgs e)
        {
            if (Main.CurrentProject == null)
                return;

            object oselect = null;
            double MinDistance = double.MaxValue;

            Rectangle rSelector = new Rectangle(e.X - (mSelectorWidth / 2), e.Y - (mSelectorWidth / 2), mSelectorWidth, mSelectorWidth);
            // geoMouse is built from c1, the top-left corner of the square, so distances are
            // measured from that corner rather than the exact click point.
            Coordinate c1 = mGeoView.ActiveDevice.TransformPoint(rSelector.Location);
            Coordinate c2 = mGeoView.ActiveDevice.TransformPoint(new Point(rSelector.Right, rSelector.Bottom));
            GeoPoint geoMouse = new GeoPoint(c1);
            // Min and Max order the corners whatever direction the device's axes run in map space.
            Envelope eSelector = new Envelope(
                new Coordinate(Math.Min(c2.X, c1.X), Math.Min(c2.Y, c1.Y)),
                new Coordinate(Math.Max(c2.X, c1.X), Math.Max(c2.Y, c1.Y)));

            if (mRoutesView != null)
            {
                foreach (TempDrawItem tdItem in mRoutesView)
                {
                    TempDrawItem t = tdItem as TempDrawItem;
                    if (t.Shape.MBRInternal.AnyInteract(eSelector))
                    {
                        double d = t.Shape.Distance(geoMouse);
                        if (d < MinDistance)
                        {
                            oselect = t.DalItem;
                            MinDistance = d;
                        }
                    }
                }
            }
            // Marks share MinDistance with routes, so a mark replaces the chosen route only when
            // strictly closer; on a tie the route found first stays.
            if (mMarksView != null)
            {
                foreach (TempDrawItem tdItem in mMarksView)
                {
                    TempDrawItem t = tdItem as TempDrawItem;
                    if (eSelector.Contains(t.Shape.Coordinates[0]))
                    {
                        double d = t.Shape.Distance(geoMouse);
                        if (d < MinDistance)
                        {
                            oselect = t.DalItem;
                            MinDistance = d;
                        }
                    }
                }
            }

            // Nothing within the square means no form opens.
            if (oselect == null) return;
            OpenItemForm(oselect);
        }

        /// <summary>
        /// Opens a non-modal form owned by the MDI parent of the view's form, with a wait cursor
        /// while it loads; items that are neither Route nor Mark are ignored.
        /// </summary>
        private static void OpenItemForm(object item)
        {
            if (item is Route)
            {
                Cursor.Current = Cursors.WaitCursor;
                FormRouteGraph f = new FormRouteGraph();
                f.Owner = mGeoView.ParentForm.MdiParent;
                f.LoadRoute(item as Route);
                Cursor.Current = Cursors.Default;
                f.Show();
            }
            else if (item is Mark)
            {
                Cursor.Current = Cursors.WaitCursor;
                FormMark f = new FormMark();
                f.Owner = mGeoView.ParentForm.MdiParent;
                f.LoadDalItem(item as Mark);
                Cursor.Current = Cursors.Default;
                f.Show();
            }
        }

        /// <summary>
        /// Runs from the view's BeforeBufferSave event and draws the unselected bathymetric points;
        /// MultiPoints are split so each visible point is drawn on its own, and any exception is
        /// swallowed.
        /// </summary>
        static void GeoView_BeforeBufferSave(object sender, PaintEventArgs e)
        {
            try
            {
                List<Geometry> ge = new List<Geometry>();
                foreach (TempDrawItem t in mBatimetricPoints)
                {
                    if (t.Shape == null)
                    { }
                    else
                        if (t.Shape is GeoPoint)
                        {
                            if (mGeoView.DisplayMBR.Contains(t.Shape.Coordinates[0]))
                                ge.Add(t.Shape);
                        }
                        else if (t.Shape is MultiPoint)
                        {
                            foreach (Geometry pObject in (t.Shape as MultiPoint).Geometries)
                            {
                                GeoPoint p = pObject as GeoPoint;
                                if (mGeoView.DisplayMBR.Contains(p.Coordinates[0]))
                                    ge.Add(p);
                            }
                        }
                }
                mGeoView.DrawElements(mBatimetricPointRend, ge, e.Graphics);
            }
            catch { }
        }

        public static GeoViewController GeoController
        {
            get { return geocontroller; }
            set { geocontroller = value; }
        }

        /// <summary>
        /// Sets colors, sizes and symbols for every renderer; call once before items are shown,
        /// since the renderers start with library defaults.
        /// </summary>
        public static void InizializeGraphics()
        {
            //routes non selezionate
            mRouteRend.LineColor = Color.Red;
            mRouteRend.LineWidth = 5;

            mRouteSelectRend.AntiAlias = true;
            mRouteSelectRend.LineWidth = 12;
            mRouteSelectRend.LineColor = Color.Red;
            // Read as pairs of offsets across the 12-pixel width, this gives two red bands, 0 to
            // 0.35 and 0.65 to 1, with an empty middle about 3.6 pixels wide.
            mRouteSelectRend.CompoundArray = new float[] { 0f, 0.35f, 0.65f, 1f };
            
            mRouteCompleteRend.LineColor = Color.Green;
            mRouteCompleteRend.LineWidth = 5;

            mBatimetricPointRend.Size = 7;
            mBatimetricPointRend.Symbol = PointSymbol.Disc;
            mBatimetricPointRend.FillColor = BatimetricPointRendFillColor;
            mBatimetricPointRend.BorderColor = Color.Black;
            mBatimetricPointRend.LineWidth = 2;

            mBatimetricPointSelectedRend.Size = 8;
            mBatimetricPointSelectedRend.Symbol = PointSymbol.Disc;            
            mBatimetricPointSelectedRend.FillColor = Color.Yellow;
            mBatimetricPointSelectedRend.BorderColor = Color.DarkOrange;
            mBatimetricPointSelectedRend.LineWidth = 2;

            mMarkRend.Icon = global::Nettuno2KBLL.Properties.Resources.Mark;
            
            mMarkLabelRend.OrizzontalAlign = it.Soldevia.FX.Utils.Text.TextAlign.Left;
            mMarkLabelRend.ForeColor = Color.Yellow;
            // Keeps the renderer's current font family and changes only size and style.
            mMarkLabelRend.Font = new Font(mMarkLabelRend.Font.FontFamily, 12, FontStyle.Bold);
            mMarkLabelRend.OffsetY = -15;
            mMarkLabelRend.OffsetX = 15;
        }

        #region Mark

        /// <summary>
        /// The icon item and, when the mark has a note, a label item showing the note are both
        /// registered with the mark as DalItem so RemoveMarkView can find them; adding the same
        /// mark twice registers it twice.
        /// </summary>
        public static void AddMarkView(Mark m)
        {
            if (m == null) return;

            TempDrawItem t = GeoController.AddTemporaryDrawItem(m.Shape, mMarkRend, m);
            mMarksView.Add(t);

            if (!string.IsNullOrEmpty(m.Note))
            {
                TempDrawItem t2 = GeoController.AddTemporaryDrawItem(m.Shape, mMarkLabelRend, m, m.Note);
                mMarksLabelView.Add(t2);
            }
        }

        /// <summary>
        /// Each list is scanned to the end keeping the last match, which is unregistered and
        /// removed; with no match, List.Remove(null) changes nothing.
        /// </summary>
        public static void RemoveMarkView(Mark m)
        {
            TempDrawItem tdItem = null;
            foreach (TempDrawItem tdi in mMarksView)
            {
                TempDrawItem td = tdi as TempDrawItem;
                if (td.DalItem.EqualsDalItem(m))
                    tdItem = td;
            }
            if (tdItem != null)
                GeoController.RemoveTemporaryDrawItem(tdItem.ID);
            mMarksView.Remove(tdItem);
            // Reset so the label search cannot reuse the icon item when no label exists.
            tdItem = null;

            foreach (TempDrawItem tdi in mMarksLabelView)
            {
                TempDrawItem td = tdi as TempDrawItem;
                if (td.DalItem.EqualsDalItem(m))
                    tdItem = td;
            }
            if (tdItem != null)
                GeoController.RemoveTemporaryDrawItem(tdItem.ID);
            mMarksLabelView.Remove(tdItem);
        }

        public static void ClearMarksView()
        {
            foreach (TempDrawItem tdi in mMarksView)
                GeoController.RemoveTemporaryDrawItem(tdi.ID);
            foreach (TempDrawItem tdi in mMarksLabelView)
                GeoController.RemoveTemporaryDrawItem(tdi.ID);
            mMarksView.Clear();
            mMarksLabelView.Clear();
        }
        #endregion

        #region Routes

        /// <summary>
        /// Replaces the shape of the first matching item in place without registering anything;
        /// false means r was null or had no item, and nothing changed.
        /// </summary>
        public static bool UpdateRouteCompleteView(Route r, Geometry shape)
        {
            if (r == null) return false;

            foreach (TempDrawItem tdi in mRoutesCompleteView)
            {
                TempDrawItem t = tdi as TempDrawItem;
                if (t.DalItem.EqualsDalItem(r))
                {
                    t.Shape = shape;
                    return true;
                }
            }
            return false;
        }

        public static void AddRouteCompleteView(Route r, Geometry shape)
        {
            if (r == null) return;
            TempDrawItem t = GeoController.AddTemporaryDrawItem(shape, mRouteCompleteRend, r);
            mRoutesCompleteView.Add(t);
        }

        /// <summary>
        /// Returning right after Remove matters: changing a List inside its foreach makes the next
        /// iteration throw.
        /// </summary>
        public static void RemoveRouteCompleteView(Route r)
        {
            foreach (TempDrawItem tdi in mRoutesCompleteView)
            {
                TempDrawItem t = tdi as TempDrawItem;
                if (t.DalItem.EqualsDalItem(r))
                {
                    GeoController.RemoveTemporaryDrawItem(t.ID);
                    mRoutesCompleteView.Remove(t);
                    return;
                }
            }
        }

        public static void ClearRoutesCompleteView()
        {
            foreach (TempDrawItem td in mRoutesCompleteView)
            {
                if (td != null)
                    GeoController.RemoveTemporaryDrawItem(td.ID);
            }
            mRoutesCompleteView.Clear();
        }

        /// <summary>
        /// Requires GeoController to be set; the route's own Shape is drawn with the plain style.
        /// </summary>
        public static void AddRouteView(Route r)
        {
            if (r == null) return;
            TempDrawItem t = GeoController.AddTemporaryDrawItem(r.Shape, mRouteRend, r);
            mRoutesView.Add(t);
        }

        /// <summary>
        /// Also removes the route's completed line, so both disappear together.
        /// </summary>
        public static void RemoveRouteView(Route r)
        {
            TempDrawItem tdItem = null;
            foreach (TempDrawItem tdi in mRoutesView)
            {
                TempDrawItem td = tdi as TempDrawItem;
                if (td.DalItem.EqualsDalItem(r))
                    tdItem = td;
            }
            if (tdItem != null)
                GeoController.RemoveTemporaryDrawItem(tdItem.ID);
            mRoutesView.Remove(tdItem);
            RemoveRouteCompleteView(r);
        }

        /// <summary>
        /// Only the route lines are cleared; completed lines stay until ClearRoutesCompleteView.
        /// </summary>
        public static void ClearRoutesView()
        {
            foreach (TempDrawItem tdi in mRoutesView)
                GeoController.RemoveTemporaryDrawItem(tdi.ID);
            mRoutesView.Clear();
        }
        #endregion

        #region BtmtrPoint

        /// <summary>
        /// All of the point's bathymetric points become one MultiPoint item that is kept only here;
        /// null or empty lists are ignored, and nothing is redrawn until the next paint.
        /// </summary>
        public static void AddBatimetricPointSelectedView(PointN2K p)
        {
            if (p == null) return;
            if (p.BatimetricPoints == null) return;
            if (p.BatimetricPoints.Count == 0) return;

            MultiPoint mp = new MultiPoint(p.BatimetricPoints.ToArray());
            TempDrawItem t = CreateTemporaryDrawItem(mp, mBatimetricPointSelectedRend, p);
            mBatimetricPointsSelected.Add(t);
        }

        /// <summary>
        /// Clears only the local list; the view is not refreshed here.
        /// </summary>
        public static void ClearBatimetricPointSelectedView()
        {
            if (mBatimetricPointsSelected == null) return;
            mBatimetricPointsSelected.Clear();
        }

        public static void AddBatimetricPointView(PointN2K p)
        {
            if (p == null) return;
            if (p.BatimetricPoints == null) return;
            if (p.BatimetricPoints.Count == 0) return;

            MultiPoint mp = new MultiPoint(p.BatimetricPoints.ToArray());
            TempDrawItem t = CreateTemporaryDrawItem(mp, mBatimetricPointRend, p);
            mBatimetricPoints.Add(t);
        }

        /// <summary>
        /// Removes the first match only, and break is needed because the list is changed inside its
        /// own foreach.
        /// </summary>
        public static void RemoveBatimetricPointView(PointN2K p)
        {
            foreach (TempDrawItem t in mBatimetricPoints)
            {
                if (t.DalItem.EqualsDalItem(p))
                {
                    mBatimetricPoints.Remove(t);
                    break;
                }
            }
        }

        public static void ClearBatimetricPointView()
        {
            if (mBatimetricPoints == null) return;
            mBatimetricPoints.Clear();
        }

        /// <summary>
        /// Copies the current setting color into the renderer and refreshes so the points are
        /// redrawn with it.
        /// </summary>
        public static void UpdateRendererBatimetricPoint()
        {
            mBatimetricPointRend.FillColor = BatimetricPointRendFillColor;
            GeoController.RefreshView();
        }

        #endregion

        /// <summary>
        /// Returns null when shape or renderer is null; the item gets a fresh Guid and is not
        /// registered with the controller.
        /// </summary>
        private static TempDrawItem CreateTemporaryDrawItem(Geometry shape, IRenderer renderer, IDalItem dalItem)
        {
            if (shape == null) return null;
            if (renderer == null) return null;
            return new TempDrawItem(Guid.NewGuid(), shape, renderer) { DalItem = dalItem };
        }

        #region Center Boat

        public static event EventHandler CenterBoatScreenChanged;

        /// <summary>
        /// Setting an unchanged value does nothing; switching on recenters at once, and each real
        /// change raises CenterBoatScreenChanged with null sender and arguments.
        /// </summary>
        static bool mCenterBoatScreen = false;
        /// <summary>
        /// Gets/Sets CenterBoatScreen
        /// </summary>
        public static bool CenterBoatScreen
        {
            get { return mCenterBoatScreen; }
            set
            {
                if (mCenterBoatScreen == value) return;
                mCenterBoatScreen = value;
                if (mCenterBoatScreen) ZoomBoat();
                if (CenterBoatScreenChanged != null)
                    CenterBoatScreenChanged(null, null);
            }
        }

        /// <summary>
        /// Recenters the map on the current coordinate.
        /// </summary>
        private static void ZoomBoat()
        {
            GeoController.SetCenter(Main.CurrentCoordinate);
        }
        #endregion

        /// <summary>
        /// Gives the project's nearest route the compound style and every other route the plain
        /// one; it does not refresh the view.
        /// </summary>
        public static void UpdateRendererNearestRoute()
        {
            if (Main.CurrentProject == null) return;
            foreach (TempDrawItem tdi in mRoutesView)
            {
                if (tdi.DalItem.EqualsDalItem(Main.CurrentProject.NearestRoute))
                    tdi.Renderer = mRouteSelectRend;
                else
                    tdi.Renderer = mRouteRend;
            }
        }

        /// <summary>
        /// Asks the vessel, when there is one, to rebuild its outline, which UpdateRendererBoat
        /// later transforms.
        /// </summary>
        public static void UpdateBoatShape()
        {
            if (Main.CurrentProject != null)
                if (Main.CurrentProject.Vessel != null)
                    Main.CurrentProject.Vessel.CreateShape();
        }

        /// <summary>
        /// Created on the first UpdateRendererBoat call, which only builds the item at the current
        /// coordinate without refreshing; until then no boat is drawn.
        /// </summary>
        static TempDrawItem mBoatDrawItem;
        public static void UpdateRendererBoat()
        {
            if (mBoatDrawItem == null)
            {
                RendBoat.Angle = (float)Main.CurrentHeading;
                mBoatDrawItem = CreateTemporaryDrawItem(new GeoPoint(Main.CurrentCoordinate), RendBoat, null);
            }
            else
            {
                RendBoat.Angle = (float)Main.CurrentHeading;
                // The real outline is used only when the vessel's largest dimension in pixels
                // exceeds the icon height, as MaxDimension divided by map units per pixel.
                // Example: 20 units at 0.5 per pixel gives 40 pixels, which beats a 32-pixel icon.
                if (Main.CurrentProject != null && Main.CurrentProject.Vessel != null && 
                    ((Main.CurrentProject.Vessel.MaxDimension / GeoController.GeoView.ActiveDevice.PixelDimension) > RendBoat.IconHeight))
                {
                    List<Coordinate> lc = new List<Coordinate>();
                    // Cloned so the transform below leaves the vessel's own shape untouched.
                    foreach (Coordinate c in Main.CurrentProject.Vessel.Shape.Coordinates)
                        lc.Add((Coordinate)c.Clone());

                    AffineTransformation af = new AffineTransformation();
                    // Applied in order: shift so the GPS position sits at the origin, rotate by
                    // 360 minus the heading in degrees, then move to the current coordinate.
                    af.compose(AffineTransformation.translationInstance(Main.CurrentProject.Vessel.DeltaX_GPS * -1, Main.CurrentProject.Vessel.DeltaY_GPS * -1));
                    af.compose(AffineTransformation.rotationInstance(Angle.toRadians(360 - Main.CurrentHeading)));
                    af.compose(AffineTransformation.translationInstance(Main.CurrentCoordinate.X, Main.CurrentCoordinate.Y));

                    Geometry gBoat = new Polygon(new LinearRing(lc));
                    gBoat.Apply(af);

                    mBoatDrawItem.Shape = gBoat;
                }
                else
                {
                    mBoatDrawItem.Shape = new GeoPoint(Main.CurrentCoordinate);
                }

                if (mCenterBoatScreen)
                {
                    // Negative amounts shrink a copy of the visible area by 15% of its width and
                    // height, giving an inner zone.
                    Envelope e = GeoController.GeoView.DisplayMBR.Clone();
                    e.ExpandBy(e.Width * -0.15, e.Height * -0.15);

                    // The map recenters only when the boat leaves the inner zone; otherwise it
                    // just refreshes, so the view does not jump on every fix.
                    if (!e.Contains(Main.CurrentCoordinate))
                        ZoomBoat();
                    else
                        GeoController.RefreshView();
                }
                else
                    GeoController.RefreshView();
            }
        }
    }
}
