/*
 * Represents a route whose geometry is stored in XML as well-known binary bytes, and tracks which
 * parts of the route have been covered. AddSegmentComplete projects each recorded coordinate onto
 * the route to find its distance from the start, and files it with its depth in a dictionary
 * sorted by that distance. BuildCompleteShape then splits the sorted points into runs wherever
 * consecutive distances jump by more than a given gap. It joins each run of two or more points
 * into a line and unions those lines into CompleteShape. Finally it derives the covered length and
 * percentage from that shape.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;
using System.Reflection;

using it.Soldevia.FX.GPS;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.GeoFile;

using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.Geo.Geometries;
using System.Drawing;

namespace Nettuno2KBLL
{
    public class Route : IDalItem
    {
        /// <summary>
        /// A single reader shared by all instances, used to decode the ShapeData bytes back into a
        /// Geometry.
        /// </summary>
        private static it.Soldevia.FX.Geo.IO.WKBReader _Reader = new it.Soldevia.FX.Geo.IO.WKBReader();
        private int mNumber = 0;

        private string mId;
        private bool mActive;
        /// <summary>
        /// Covered percentage from 0 to 100 with two decimals, recomputed whenever CompleteLenght
        /// changes.
        /// </summary>
        private double mCompleteProgress;
        private double mCompleteLenght;
        private Geometry mShape;
        private Geometry mCompleteShape;
        /// <summary>
        /// Keyed by distance from the start rounded to 3 decimals. Enumerating Values therefore
        /// yields points in route order, and two points at the same rounded distance cannot both be
        /// stored.
        /// </summary>
        private SortedDictionary<double, PointOnRoute> mPointsOnRoute;

        #region"Construttori"

        public Route()
        {
        }

        #endregion

        #region " Proprietà "

        /// <summary>
        /// Gets or sets the id.
        /// </summary>
        /// <value>The id.</value>
        public string Id
        {
            get { return mId; }
            set { mId = value; }
        }

        /// <summary>
        /// Gets or sets the number.
        /// </summary>
        /// <value>The number.</value>
        public int Number
        {
            get { return mNumber; }
            set { mNumber = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this <see cref="Route"/> is active.
        /// </summary>
        /// <value><c>true</c> if active; otherwise, <c>false</c>.</value>
        public bool Active
        {
            get { return mActive; }
            set { mActive = value; }
        }

        /// <summary>
        /// Gets or sets the complete progress.
        /// </summary>
        /// <value>The complete progress.</value>
        [XmlIgnore]
        public double CompleteProgress
        {
            get { return mCompleteProgress; }
            set { mCompleteProgress = value; }
        }

        /// <summary>
        /// Gets or sets the complete lenght.
        /// </summary>
        /// <value>The complete lenght.</value>
        [XmlIgnore]
        public double CompleteLenght
        {
            get { return mCompleteLenght; }
            set
            {
                // Assigning the current value returns early and leaves CompleteProgress untouched,
                // even if CompleteProgress was set directly in between.
                if (value == mCompleteLenght)
                    return;

                // Clamps the value to the route length, so the progress never exceeds 100. For
                // example, with Length 250, assigning 100 gives 40 and assigning 300 stores 250
                // and gives 100. With no shape Length is 0, so any positive value becomes 0 and
                // the progress becomes 0 without dividing by zero. A negative value is stored as
                // given but yields progress 0.
                if (value > this.Length)
                    mCompleteLenght = this.Length;
                else
                    mCompleteLenght = value;

                // Formula calcolata della progress

                if (mCompleteLenght > 0)
                    mCompleteProgress = Math.Round(mCompleteLenght / this.Length * 100, 2);
                else
                    mCompleteProgress = 0;
            }
        }

        /// <summary>
        /// Gets or sets the shape.
        /// </summary>
        /// <value>The shape.</value>
        [XmlIgnore]
        public Geometry Shape
        {
            get { return mShape; }
            set { mShape = value; }
        }

        /// <summary>
        /// Gets or sets the shape data.
        /// </summary>
        /// <value>The shape data.</value>
        [XmlElement(ElementName = "Shape")]
        public byte[] ShapeData
        {
            // Serialized form of Shape. The XmlElement attribute writes it under the element name
            // "Shape", while Shape itself is ignored by XML. A null shape serializes as null, and
            // assigning bytes replaces Shape with the decoded geometry.
            get { return mShape == null ? null : mShape.ToBinary(); }
            set { mShape = _Reader.Read(value); }
        }

        /// <summary>
        /// Gets the length.
        /// </summary>
        /// <value>The length.</value>
        public double Length
        {
            get
            {
                // Without a shape the length is 0, which the CompleteLenght setter relies on when
                // it clamps.
                if (this.mShape == null) return 0.0;
                return this.mShape.Length;
            }
        }

        /// <summary>
        /// Gets or sets complete shape.
        /// </summary>
        [XmlIgnore]
        public Geometry CompleteShape
        {
            get { return mCompleteShape; }
            set { mCompleteShape = value; }
        }




        [XmlIgnore]
        public SortedDictionary<double, PointOnRoute> PointsOnRoute
        {
            get { return mPointsOnRoute; }
            set { mPointsOnRoute = value; }
        }

        [XmlIgnore]
        public List<PointN2K> PointsN2K_Route
        {
            get
            {
                // Returns null rather than an empty list when no points have been recorded.
                // Otherwise it returns the PointN2K of each point in ascending distance order.
                List<PointN2K> lst = new List<PointN2K>();
                if (mPointsOnRoute == null)
                    return null;

                foreach (PointOnRoute item in mPointsOnRoute.Values)
                    lst.Add(item.PointN2K);
                return lst;
            }
        }
                
        #endregion

        #region " Metodi sulla collection di punti "

        public void ClearCompleteShape()
        {
            // Drops both the built line and the recorded points, so the next AddSegmentComplete
            // starts a fresh dictionary.
            mCompleteShape = null;
            mPointsOnRoute = null;
        }

        /// <summary>
        /// Adds the segment complete.
        /// </summary>
        /// <param name="point1">The point1.</param>
        /// <param name="depth">The depth.</param>
        /// <param name="pointN2K">The point N2K.</param>
        public void AddSegmentComplete(Coordinate point1, double depth, PointN2K pointN2K)
        {
            // The dictionary is created before the try block, so it exists even when the
            // projection below fails.
            if (mPointsOnRoute == null)
                mPointsOnRoute = new SortedDictionary<double, PointOnRoute>();

            // Any exception in this block, for instance a NullReferenceException from a null
            // mShape, is caught and ignored, and the point is not recorded.
            try
            {
                PointOnRoute newItem = new PointOnRoute(point1, pointN2K);

                // Endpoints are matched in 2D first. A point equal to the first vertex gets
                // distance 0 and one equal to the last vertex gets the full shape length, skipping
                // the segment walk.
                if (newItem.Point.Equals2D(this.mShape.Coordinates[0]))
                    newItem.DistanceFromStart = 0;
                else if (newItem.Point.Equals2D(this.mShape.Coordinates[this.mShape.Coordinates.Length - 1]))
                    newItem.DistanceFromStart = this.mShape.Length;
                else
                    for (int i = 1; i < this.mShape.Coordinates.Length; i++)
                    {
                        // The loop walks the segments in order and adds each full segment length
                        // until it reaches the segment the point lies on. That segment is found
                        // when the distances to its two ends sum to its length after rounding to 4
                        // decimals, and then only dist1 is added. Example with vertices (0,0),
                        // (10,0), (10,10) and point (10,4): on the first segment 10.77 + 4 is not
                        // 10, so 10 is added. On the second, 4 + 6 = 10, so 4 is added, giving 14.
                        // A point on no segment gets the sum of all segment lengths.
                        double dist1 = newItem.Point.Distance(this.mShape.Coordinates[i - 1]);
                        double dist2 = newItem.Point.Distance(this.mShape.Coordinates[i]);
                        double distSeg = Math.Round(this.mShape.Coordinates[i - 1].Distance(this.mShape.Coordinates[i]), 4);

                        if (Math.Round(dist1 + dist2, 4) == distSeg)
                        {
                            newItem.DistanceFromStart += dist1;
                            break;
                        }
                        newItem.DistanceFromStart += (this.mShape.Coordinates[i - 1].Distance(this.mShape.Coordinates[i]));
                    }

                // The rounded distance becomes the dictionary key, so points whose distances round
                // to the same value share a key.
                newItem.DistanceFromStart = Math.Round(newItem.DistanceFromStart, 3);

                // On a duplicate key the existing entry is kept, and the new point and its depth
                // are discarded.
                if (mPointsOnRoute.ContainsKey(newItem.DistanceFromStart))
                    return;

                newItem.Depth = depth;
                mPointsOnRoute.Add(newItem.DistanceFromStart, newItem);
            }
            catch
            {
            }
        }


        /// <summary>
        /// Calcola lo shape dei punti della collection
        /// </summary>
        public void BuildCompleteShape(double MaxLenghtSegment)
        {
            // Clears the previous result first. The CompleteLenght setter also resets
            // CompleteProgress to 0, unless the length was already 0.
            mCompleteShape = null;
            this.CompleteLenght = 0;

            List<List<Coordinate>> points = GetCompletePointsRouteCoordinate(MaxLenghtSegment);

            if (points == null)
                return;

            foreach (List<Coordinate> segment in points)
            {
                // A run of a single point cannot form a line and is skipped. The first valid run
                // seeds the geometry, and later runs are unioned into it.
                if (segment.Count < 2) continue;
                else if (mCompleteShape == null)
                {
                    mCompleteShape = new LineString(segment.ToArray());
                }
                else
                {
                    mCompleteShape = mCompleteShape.Union(
                        new LineString(segment.ToArray()));
                }
            }
            // The length is assigned through the CompleteLenght setter, which clamps it to Length
            // and recomputes the percentage. If no run had two points, both values stay as they
            // were set at the start of this method.
            if (mCompleteShape != null)
                this.CompleteLenght = mCompleteShape.Length;
        }

        public List<List<Coordinate>> GetCompletePointsRouteCoordinate(double MaxLenghtSegment)
        {
            // Fewer than two recorded points returns null rather than an empty list, which
            // BuildCompleteShape treats as nothing to build.
            if (mPointsOnRoute == null || mPointsOnRoute.Count < 2)
                return null;

            List<List<Coordinate>> frazionate = new List<List<Coordinate>>();
            frazionate.Add(new List<Coordinate>());

            // Values are copied into an array, in ascending distance order, so that neighbouring
            // points can be compared by index.
            PointOnRoute[] points = new PointOnRoute[this.mPointsOnRoute.Values.Count];
            this.mPointsOnRoute.Values.CopyTo(points, 0);
            frazionate[0].Add(points[0].Point);

            for (int i = 1; i < points.Length; i++)
            {
                // A gap larger than MaxLenghtSegment between consecutive points starts a new run.
                // For example, with a limit of 10 and distances 0, 5, 8, 30, 32, the jump of 22
                // splits them into [0, 5, 8] and [30, 32]. A gap exactly equal to the limit does
                // not split a run.
                if (points[i].DistanceFromStart - points[i - 1].DistanceFromStart > MaxLenghtSegment)
                    frazionate.Add(new List<Coordinate>());

                frazionate[frazionate.Count - 1].Add(points[i].Point);
            }
            return frazionate;
        }

        /// <summary>
        /// Uses the same grouping as GetCompletePointsRouteCoordinate, but returns the PointOnRoute
        /// objects so that distance, depth and PointN2K stay available.
        /// </summary>
        public List<List<PointOnRoute>> GetCompletePointsRoute(double MaxLenghtSegment)
        {
            if (mPointsOnRoute == null || mPointsOnRoute.Count < 2)
                return null;

            List<List<PointOnRoute>> frazionate = new List<List<PointOnRoute>>();
            frazionate.Add(new List<PointOnRoute>());

            PointOnRoute[] points = new PointOnRoute[this.mPointsOnRoute.Values.Count];
            this.mPointsOnRoute.Values.CopyTo(points, 0);
            frazionate[0].Add(points[0]);

            for (int i = 1; i < points.Length; i++)
            {
                if (points[i].DistanceFromStart - points[i - 1].DistanceFromStart > MaxLenghtSegment)
                    frazionate.Add(new List<PointOnRoute>());

                frazionate[frazionate.Count - 1].Add(points[i]);
            }
            return frazionate;
        }

        /// <summary>
        /// A flag excluded from XML; within this class it is only stored and returned.
        /// </summary>
        private bool _edit = false;
        [XmlIgnore]
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }
        private bool _registeredit = false;
        [XmlIgnore]
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set { _registeredit = value; }
        }
        private List<PropertyInfo> _editProperties;
        /// <summary>
        /// Adds a property to _editProperties at most once, creating the list on first use.
        /// </summary>
        private void AddPropertyUpdate(PropertyInfo prop)
        {
            if (_editProperties == null)
                _editProperties = new List<PropertyInfo>();

            if (!_editProperties.Contains(prop))
                _editProperties.Add(prop);
        }

        public double GetMaxDepth()
        {
            // Because the maximum starts from 0, a route whose depths are all negative reports 0,
            // as does a route with no points.
            double maxdepth = 0;
            if (mPointsOnRoute == null || mPointsOnRoute.Count==0)
                return 0;

            foreach (PointOnRoute p in mPointsOnRoute.Values)
                maxdepth =  Math.Max(p.Depth, maxdepth);

            return maxdepth;
        }
        #endregion

        #region IDalItem Membri di

        public string ClassDescription
        {
            get { return "Rotta"; }
        }

        public Image ClassImage
        {
            get
            {
                return null;
            }
        }

        public void Delete(IDataProvider dp)
        {
        }

        public void Delete()
        {
        }

        public string DetailsHTML
        {
            get { return null; }
        }

       

        /// <summary>
        /// Equality uses only the Id, compared as strings, so any two routes with the same Id
        /// match, including two routes whose Ids are both null.
        /// </summary>
        public bool EqualsDalItem(IDalItem obj)
        {
            if (obj == null)
                return false;

            if (!(obj is Route))
                return false;

            if (((Route)obj).Id == this.mId)
                return true;

            return false;
        }

        public bool IsValidEntity()
        {
            return true;
        }

        public string LabelEntity
        {
            get
            {
                // The label is "Rotta " followed by Number, for example "Rotta 3", and ToString
                // returns the same text.
                return "Rotta " + this.mNumber;
            }
        }

        public void Save(IDataProvider dp)
        {
        }

        public void Save()
        {
        }

        public string ToHtml()
        {
            return null;
        }

        public override string ToString()
        {
            return this.LabelEntity;
        }

        #endregion
    }

    /// <summary>
    /// Pairs a coordinate on the route with its PointN2K, its depth and its distance from the start
    /// of the route.
    /// </summary>
    public class PointOnRoute
    {
        public PointOnRoute(Coordinate point, PointN2K pointN2K)
        {
            this.Point = point;
            this.PointN2K = pointN2K;
        }

        private PointN2K mPointN2K;
        public PointN2K PointN2K
        {
            get { return mPointN2K; }
            set { mPointN2K = value; }
        }

        /// <summary>
        /// Starts at 0 and is accumulated by Route.AddSegmentComplete, which rounds it to 3
        /// decimals.
        /// </summary>
        private double mDistanceFromStart;
        public double DistanceFromStart
        {
            get { return mDistanceFromStart; }
            set { mDistanceFromStart = value; }
        }
        private Coordinate mPoint;
        public Coordinate Point
        {
            get { return mPoint; }
            set { mPoint = value; }
        }
        private double mDepth;

        public double Depth
        {
            get { return mDepth; }
            set { mDepth = value; }
        }
    }
}
