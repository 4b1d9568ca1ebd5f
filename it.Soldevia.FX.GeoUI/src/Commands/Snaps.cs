/*
 * Finds the geometry vertex nearest the cursor within a tolerance measured in screen pixels, and
 * marks it on the view. Snaps holds the candidate geometries and a list of snap strategies, which
 * by default is a single SnapVertex. Calculate runs each strategy and keeps the closest hit in
 * FindSnap. It also keeps the previous winner in OldSnap, so a caller can erase that marker before
 * drawing the new one, as PolylineDrawer.OnMouseMove does. SnapVertex keeps its current and
 * previous found points, and it draws and clears its marker with an XOR point renderer and a saved
 * view buffer.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public class Snaps
    {
        private List<Geometry> mGeometries = new List<Geometry>();
        private List<ISnap> mActiveSnaps = new List<ISnap>();
        private ISnap oldSnap;
        private ISnap mFindSnap;
        private bool mActive = true;
        /// <summary>
        /// NaN means no search has run since a reset or deactivation; after Calculate it holds the
        /// best distance, or double.MaxValue when nothing matched.
        /// </summary>
        private double mFindPointDistance = double.NaN;

        public Snaps()
        {
            mActiveSnaps.Add(new SnapVertex());
        }

        public List<Geometry> Geometries { get { return mGeometries; } set { mGeometries = value; } }
        public ISnap OldSnap { get { return oldSnap; } }
        public ISnap FindSnap { get { return mFindSnap; } }
        public bool Active 
        {
            get { return mActive; }
            set 
            {
                // Turning snaps off drops the current hit, so FindSnap reads null until the next
                // search.
                if (mActive == value) return;
                mActive = value;
                if (!mActive)
                {
                    mFindSnap = null;
                    mFindPointDistance = double.NaN;
                }
            }
        }
        public double FindPointDistance { get { return mFindPointDistance; } }

        /// <summary>
        /// The geometry list is emptied too, so Geometries must be filled again before a search can
        /// find anything.
        /// </summary>
        public void ReinizialazeSnaps()
        {
            mGeometries.Clear();
            mFindSnap = null;
            oldSnap = null;
            mFindPointDistance = double.NaN;
            foreach (ISnap snap in mActiveSnaps) snap.ClearResult();
        }

        public void Calculate(Coordinate searchPoint, double pixelDimension)
        {
            oldSnap = mFindSnap;
            mFindSnap = null;
            // Starting from MaxValue, the first strategy with a hit always takes the lead; a later
            // one replaces it only when strictly closer, so ties keep the earlier one.
            mFindPointDistance = double.MaxValue;

            foreach (ISnap snap in mActiveSnaps)
            {
                snap.Calculate(mGeometries, searchPoint, pixelDimension);
                if (snap.FindPoint != null)
                {
                    if (snap.FindPointDistance < mFindPointDistance)
                    {
                        mFindSnap = snap;
                        mFindPointDistance = snap.FindPointDistance;
                    }
                }
            }
        }
    }

    public class SnapVertex : ISnap
    {
        private IRenderer mRenderer;
        private Bitmap buffer;
        private bool setupRend = false;
        private Coordinate mOldFindPoint = null;
        private Coordinate mFindPoint = null;
        private double mFindPointDistance = double.NaN;
        private float mSnapSize = 12;

        public SnapVertex()
        {
            XorPointRenderer newRend = new XorPointRenderer();
            newRend.Size = 12;
            newRend.Symbol = PointSymbol.symCross;
            newRend.BorderColor = Color.Yellow;
            newRend.FillColor = Color.Transparent;
            newRend.LineWidth = 3;
            newRend.AntiAlias = false;
            mRenderer = newRend;
        }

        public Coordinate FindPoint { get { return mFindPoint; } }
        public double FindPointDistance { get { return mFindPointDistance; } }
        public IRenderer Renderer { get { return mRenderer; } set { mRenderer = value; } }
        public float SnapSize { get { return mSnapSize; } set { mSnapSize = value; } }

        public void ClearResult() 
        {
            mFindPoint = null;
            mFindPointDistance = double.NaN; 
            buffer = null;
        }

        public void Calculate(List<Geometry> geometries, Coordinate searchPoint, double pixelDimension)
        {
            // The previous hit is kept so ClearDraw can erase its marker after the new search.
            mOldFindPoint = mFindPoint;
            mFindPoint = null;
            // The tolerance is SnapSize pixels in map units: with a pixelDimension of 0.5 and a
            // size of 12, only points within 6 units count. The limit then shrinks as closer
            // points are found.
            mFindPointDistance = pixelDimension * mSnapSize;
            double distSearchToPoint = 0;

            GeoPoint pSearchPoint = new GeoPoint(searchPoint);
            Envelope bSearchRect = new Envelope(searchPoint);
            // Non-point geometries whose bounding rectangle does not touch this square around the
            // search point are skipped without checking their vertices.
            bSearchRect.expandBy(mFindPointDistance);

            foreach (Geometry g in geometries)
            {
                if (g is GeoPoint)
                {
                    distSearchToPoint = g.Coordinate.Distance(searchPoint);
                    // The test is strictly less, so a point exactly at the tolerance is not taken,
                    // and the first of two equally close vertices wins.
                    if (distSearchToPoint < mFindPointDistance)
                    {
                        mFindPointDistance = distSearchToPoint;
                        mFindPoint = g.Coordinate;
                    }
                }
                else
                {
                    if (!g.MBRInternal.AnyInteract(bSearchRect)) continue;
                    foreach (Coordinate cp in g.Coordinates)
                    {
                        distSearchToPoint = cp.Distance(searchPoint);
                        if (distSearchToPoint < mFindPointDistance)
                        {
                            mFindPointDistance = distSearchToPoint;
                            mFindPoint = cp;
                        }
                    }
                }
            }
        }

        public void Draw(GeoView gv)
        {
            if (mFindPoint == null) return;
            RendererElement item = new RendererElement();
            item.Points.Add(gv.activeDevice.TransformPoint(mFindPoint));
            // A buffer is captured only when none is held, so it stays the one from the first draw
            // until ClearDraw or ClearResult drops it.
            if (buffer == null)
            {
                buffer = gv.CurrentBufferAfterDraw;
            }
            gv.DrawElement(mRenderer, item);
        }

        public void ClearDraw(GeoView gv)
        {
            if (mOldFindPoint == null) return;
            RendererElement item = new RendererElement();
            item.Points.Add(gv.activeDevice.TransformPoint(mOldFindPoint));
            // Erasing happens only with the XOR point renderer; with any other renderer the old
            // marker is left and the buffer is kept.
            if (mRenderer.Type == RendererType.XorPointRenderer)
            {
                XorPointRenderer rend = (XorPointRenderer)mRenderer;
                rend.Buffer = buffer;
                rend.SetupRenderer();
                Graphics g = gv.GetGraphics();        
                rend.ClearDraw(g, item);
                g.Dispose();
                // Dropping the buffer makes the next Draw capture a fresh one from the view.
                buffer = null;
            }
        }
    }
}
