/*
 * Holds a survey project: its settings, map, vessel, marks and routes are written to XML with
 * XmlSerializer, and its sounding points live in a sibling .n2k file. A full LoadFromXML connects
 * the points file, the WGS84-to-map transformation, DataRegister and the RendererN2KObjects views.
 * After that, each add, remove or update method keeps those views and each route's "complete" part
 * in step. A route's complete part is built from the recorded points that lie within
 * DistanceRouteFinder of it, each projected onto the route line. FindNearestRoute fills the
 * nearest-route guidance fields, and UpdateNearestRouteAngle reads the segment that call chose, so
 * it must run after it.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml.Serialization;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.Algorithm;
using it.Soldevia.FX.Geo.CoordinateSystems.Transformations;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS;
using Nettuno2K.Data;

namespace Nettuno2KBLL
{
    /// <summary>
    /// Progetto di rilievo: file xml (XmlSerializer) con mappa, imbarcazione, segnalazioni e rotte,
    /// e file dei punti &lt;nome&gt;.n2k accanto.
    /// </summary>
    public class NettunoProject
    {
        #region Private member

        /// <summary>
        /// Set only by LoadFromXML and not serialized, so SaveXML works only on a project that came
        /// from LoadFromXML.
        /// </summary>
        private string mFileName;
        private string mName;
        private string mAnnotation;
        private Map mMap = new Map();
        private Color mMapBackColor = Color.White;
        private GeoName mLocation;
        private double mMagneticVariation;
        private double mDeltaZ_GPS;
        /// <summary>
        /// Nullable with a default of 0; XmlSerializer builds the object with the default
        /// constructor, so these initial values remain whenever the XML lacks the element.
        /// </summary>
        private double? mDeltaZ_SingleBeam = 0;
        private double mMinDistanceRegister = 1;
        /// <summary>
        /// Maximum distance, in map coordinates, at which a point counts toward a route's
        /// completion and at which a route can be picked as nearest.
        /// </summary>
        private double mDistanceRouteFinder = 10;
        /// <summary>
        /// Passed to BuildCompleteShape every time a route's complete shape is rebuilt.
        /// </summary>
        private double mMaxLengthSegmentRoute = 5;
        private Vessel mVessel;
        private List<Mark> mMarks = new List<Mark>();
        private List<Route> mRoutes = new List<Route>();
        private FileN2K mN2K;
        /// <summary>
        /// Both directions stay null until the map has a coordinate system with an SRID; the
        /// methods that use them check for null first.
        /// </summary>
        private ICoordinateTransformation mTransformation;
        private ICoordinateTransformation mTransformationInverse;

        /// <summary>
        /// Guidance state written by FindNearestRoute and ClearNearestRoute; XmlIgnore keeps it out
        /// of the saved file.
        /// </summary>
        private Route mNearestRoute;
        private double mNearestRouteDistance;
        private double mNearestRouteAngle;
        private bool mNearestRouteLeftSide;
        /// <summary>
        /// Index of the end vertex of the chosen segment (at least 1), so that segment runs from
        /// pts[i-1] to pts[i]. ClearNearestRoute does not reset it; it is read only while
        /// mNearestRoute is set.
        /// </summary>
        private int mNearestSegment;

        #endregion

        #region Load / Save

        /// <summary>
        /// Shortcut for a full open, with points file and views.
        /// </summary>
        public static NettunoProject LoadFromXML(string file)
        {
            return LoadFromXML(file, true);
        }

        /// <summary>
        /// Carica il progetto; se il file non esiste ne crea uno nuovo. Con openProject false il
        /// progetto è letto solo per i suoi dati (segnalazioni, rotte): nessun file punti, nessuna vista.
        /// </summary>
        public static NettunoProject LoadFromXML(string file, bool openProject)
        {
            NettunoProject np;
            // A missing file produces a new project named after the file (for example "Porto.xml"
            // gives the name "Porto"); nothing is written to disk until SaveXML.
            if (File.Exists(file))
            {
                using (StreamReader sr = new StreamReader(file))
                    np = (NettunoProject)new XmlSerializer(typeof(NettunoProject)).Deserialize(sr);
                if (np.Vessel != null)
                    np.Vessel.CreateShape();
            }
            else
            {
                np = new NettunoProject();
                np.mName = Path.GetFileNameWithoutExtension(file);
            }
            np.mFileName = file;

            // For a data-only read, mN2K and the transformations stay null, so AddPointN2K and the
            // imports, which use mN2K without a check, need a fully opened project.
            if (!openProject)
                return np;

            // The points file shares the project's path and name; only the extension changes to
            // .n2k.
            np.mN2K = new FileN2K(Path.ChangeExtension(file, ".n2k"));
            // Runs after mN2K is assigned, so the transformation is also applied to the points
            // just loaded.
            np.UpdateCoordinateTransformation();
            DataRegister.SetupProject(np);

            // Marks and routes are drawn only when a GeoController exists, but the bathymetric
            // points below are added to their view in every case.
            if (RendererN2KObjects.GeoController != null)
            {
                RendererN2KObjects.ClearMarksView();
                foreach (Mark m in np.mMarks)
                    RendererN2KObjects.AddMarkView(m);
                RendererN2KObjects.ClearRoutesView();
                RendererN2KObjects.ClearRoutesCompleteView();
                foreach (Route r in np.mRoutes)
                    RendererN2KObjects.AddRouteView(r);
            }
            RendererN2KObjects.ClearBatimetricPointView();
            foreach (PointN2K p in np.mN2K.Points)
                RendererN2KObjects.AddBatimetricPointView(p);
            // Last step: builds every route's complete shape from the points now loaded.
            np.CalculatePointN2K_RouteComplete();
            return np;
        }

        public void SaveXML()
        {
            // StreamWriter overwrites mFileName with the whole serialized project.
            using (StreamWriter sw = new StreamWriter(mFileName))
                new XmlSerializer(typeof(NettunoProject)).Serialize(sw, this);
        }

        #endregion

        #region Properties

        [XmlIgnore]
        public string FileName
        {
            get { return mFileName; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public string Annotation
        {
            get { return mAnnotation; }
            set { mAnnotation = value; }
        }

        public Map Map
        {
            get { return mMap; }
            set { mMap = value; }
        }

        [XmlIgnore]
        public Color MapBackColor
        {
            get { return mMapBackColor; }
            set { mMapBackColor = value; }
        }

        /// <summary>
        /// The Color itself is XmlIgnore; it is stored as an HTML string instead, for example
        /// Color.White as "White" and an unnamed color as "#RRGGBB".
        /// </summary>
        [XmlElement(ElementName = "MapBackColor")]
        public string MapBackColorHtml
        {
            get { return ColorTranslator.ToHtml(mMapBackColor); }
            set { mMapBackColor = ColorTranslator.FromHtml(value); }
        }

        /// <summary>
        /// Pass-through to the Map, so the value is saved only through the Map element.
        /// </summary>
        [XmlIgnore]
        public CoordinateSystem CoordinateSystem
        {
            get { return mMap.CoordinateSystem; }
            set { mMap.CoordinateSystem = value; }
        }

        [XmlIgnore]
        public string Wgs84Info
        {
            get { return mMap.Wgs84Info; }
            set { mMap.Wgs84Info = value; }
        }

        public GeoName Location
        {
            get { return mLocation; }
            set { mLocation = value; }
        }

        public double MagneticVariation
        {
            get { return mMagneticVariation; }
            set { mMagneticVariation = value; }
        }

        public double DeltaZ_GPS
        {
            get { return mDeltaZ_GPS; }
            set { mDeltaZ_GPS = value; }
        }

        public double? DeltaZ_SingleBeam
        {
            get { return mDeltaZ_SingleBeam; }
            set { mDeltaZ_SingleBeam = value; }
        }

        public double MinDistanceRegister
        {
            get { return mMinDistanceRegister; }
            set { mMinDistanceRegister = value; }
        }

        public double DistanceRouteFinder
        {
            get { return mDistanceRouteFinder; }
            set { mDistanceRouteFinder = value; }
        }

        public double MaxLengthSegmentRoute
        {
            get { return mMaxLengthSegmentRoute; }
            set { mMaxLengthSegmentRoute = value; }
        }

        public Vessel Vessel
        {
            get { return mVessel; }
            set { mVessel = value; }
        }

        public List<Mark> Marks
        {
            get { return mMarks; }
            set { mMarks = value; }
        }

        public List<Route> Routes
        {
            get { return mRoutes; }
            set { mRoutes = value; }
        }

        [XmlIgnore]
        public FileN2K N2K
        {
            get { return mN2K; }
        }

        /// <summary>
        /// Da WGS84 al sistema di riferimento della mappa
        /// </summary>
        [XmlIgnore]
        public ICoordinateTransformation Transformation
        {
            get { return mTransformation; }
        }

        #endregion

        #region Coordinate system

        /// <summary>
        /// Call after the map's coordinate system changes. Both transformations are reset first, so
        /// a missing SRID or missing WGS84 system leaves them null, and the points are then
        /// recalculated with that null transformation.
        /// </summary>
        public void UpdateCoordinateTransformation()
        {
            mTransformation = null;
            mTransformationInverse = null;
            if (mMap.CoordinateSystem != null && mMap.CoordinateSystem.SRID != null && Main.CoordinateSystemWGS != null)
            {
                CoordinateTransformationFactory factory = new CoordinateTransformationFactory();
                mTransformation = factory.CreateFromCoordinateSystems(Main.CoordinateSystemWGS, mMap.CoordinateSystem.SRID);
                mTransformationInverse = factory.CreateFromCoordinateSystems(mMap.CoordinateSystem.SRID, Main.CoordinateSystemWGS);
            }
            if (mN2K != null)
                mN2K.CalculateCoordinate(mTransformation);
        }

        /// <summary>
        /// Dal sistema della mappa a WGS84 (X = longitudine, Y = latitudine)
        /// </summary>
        public Coordinate ConvertInverseCoordinate(Coordinate c)
        {
            // Returns null when there is no transformation or no input; a NaN Z becomes 0 in the
            // result.
            if (mTransformationInverse == null || c == null)
                return null;
            double[] p = mTransformationInverse.MathTransform.Transform(new double[] { c.X, c.Y });
            return new Coordinate(p[0], p[1], double.IsNaN(c.Z) ? 0 : c.Z);
        }

        /// <summary>
        /// Estensione iniziale della mappa: 0.01 gradi attorno alla località del progetto
        /// </summary>
        public void GenerateMapMBR()
        {
            // Example: a location at lon 12.00, lat 44.00 gives the corners (11.99, 43.99) and
            // (12.01, 44.01), transformed into map coordinates. The same envelope becomes both MBR
            // and ScreenMBR.
            if (mLocation == null || mTransformation == null)
                return;
            double[] p1 = mTransformation.MathTransform.Transform(new double[] { mLocation.Longitude - 0.01, mLocation.Latitude - 0.01 });
            double[] p2 = mTransformation.MathTransform.Transform(new double[] { mLocation.Longitude + 0.01, mLocation.Latitude + 0.01 });
            Envelope env = new Envelope(p1[0], p2[0], p1[1], p2[1]);
            mMap.MBR = env;
            mMap.ScreenMBR = env;
        }

        #endregion

        #region Points

        /// <summary>
        /// Incremental counterpart of the full recompute: only routes within DistanceRouteFinder of
        /// the new point are extended. A point without a Location is still stored, but it affects
        /// no route.
        /// </summary>
        public void AddPointN2K(PointN2K point)
        {
            mN2K.AddPoint(point);
            if (point.Location == null)
                return;
            foreach (Route r in mRoutes)
            {
                if (r.Shape == null || r.Shape.Distance(new GeoPoint(point.Location)) > mDistanceRouteFinder)
                    continue;
                // The point is attached at its closest spot on the route line, and the complete
                // shape is then rebuilt with the segment limit.
                r.AddSegmentComplete(ProjectOnLine(r.Shape.Coordinates, point.Location), point.Depth, point);
                r.BuildCompleteShape(mMaxLengthSegmentRoute);
                // Tries to update the existing complete-route view and adds one only when the
                // update reports that no view exists yet.
                if (r.CompleteShape != null && RendererN2KObjects.GeoController != null &&
                    !RendererN2KObjects.UpdateRouteCompleteView(r, r.CompleteShape))
                    RendererN2KObjects.AddRouteCompleteView(r, r.CompleteShape);
            }
        }

        /// <summary>
        /// Importa i punti di un file .n2p (stesso tracciato del .n2k) o quelli del file .n2k
        /// accanto a un progetto .xml
        /// </summary>
        public void ImportN2kFile(string file)
        {
            // Upper-casing makes ".xml", ".Xml" and ".XML" all redirect to the sibling .n2k file.
            if (Path.GetExtension(file).ToUpper() == ".XML")
                file = Path.ChangeExtension(file, ".n2k");
            if (!File.Exists(file))
                return;

            List<PointN2K> points = new List<PointN2K>();
            using (BinaryReader reader = new BinaryReader(new FileStream(file, FileMode.Open, FileAccess.Read)))
            {
                // Each PointN2K constructor reads one record from the stream; reading continues
                // until the stream is fully consumed.
                while (reader.BaseStream.Position < reader.BaseStream.Length)
                    points.Add(new PointN2K(reader));
            }
            AddImportedPoints(points);
        }

        /// <summary>
        /// Importa un file di punti Nettuno 1.0: una riga per punto "X Y Profondità" (spazio,
        /// tabulazione o punto e virgola) nel sistema di riferimento scelto.
        /// </summary>
        public void ImportDatFile(string file, CoordinateSystem coordinateSystem)
        {
            // The source is the chosen system's SRID and the target is WGS84, so the transformed
            // values come out as longitude and latitude.
            ICoordinateTransformation toWgs = new CoordinateTransformationFactory().CreateFromCoordinateSystems(coordinateSystem.SRID, Main.CoordinateSystemWGS);
            List<PointN2K> points = new List<PointN2K>();
            foreach (string line in File.ReadAllLines(file))
            {
                // Example: "512345.2;4876543.1;12.5" splits into three fields. Lines with fewer
                // fields or an unparsable number are skipped; with InvariantCulture the decimal
                // separator must be '.'.
                string[] fields = line.Split(new char[] { ' ', '\t', ';' }, StringSplitOptions.RemoveEmptyEntries);
                double x, y, depth;
                if (fields.Length < 3 ||
                    !double.TryParse(fields[0], NumberStyles.Float, CultureInfo.InvariantCulture, out x) ||
                    !double.TryParse(fields[1], NumberStyles.Float, CultureInfo.InvariantCulture, out y) ||
                    !double.TryParse(fields[2], NumberStyles.Float, CultureInfo.InvariantCulture, out depth))
                    continue;
                double[] ll = toWgs.MathTransform.Transform(new double[] { x, y });
                PointN2K point = new PointN2K();
                point.Longitude = ll[0];
                point.Latitude = ll[1];
                // The file holds no time, so every imported point gets the import time.
                point.UtcDate = DateTime.UtcNow;
                point.AddSensorData(new SingleBeamData(depth));
                points.Add(point);
            }
            AddImportedPoints(points);
        }

        /// <summary>
        /// Each point gets its map Location from its lon/lat, then its bathymetric point, and is
        /// then stored and drawn. Routes are recomputed once, after the whole batch, rather than
        /// once per point.
        /// </summary>
        private void AddImportedPoints(List<PointN2K> points)
        {
            foreach (PointN2K point in points)
            {
                point.Location = mN2K.ConvertGPSPoint(mTransformation, point.Longitude, point.Latitude, point.Altitude);
                point.CalculateBatimetricPoint();
                mN2K.AddPoint(point);
                RendererN2KObjects.AddBatimetricPointView(point);
            }
            CalculatePointN2K_RouteComplete();
        }

        #endregion

        #region Marks

        /// <summary>
        /// Numero da dare alla prossima segnalazione
        /// </summary>
        public int GetMaxMarkNumber()
        {
            // Returns the highest number plus one: an empty list gives 1, and numbers 3 and 7 give
            // 8.
            int max = 0;
            foreach (Mark m in mMarks)
                max = Math.Max(max, m.Number);
            return max + 1;
        }

        public void AddMark(Mark m)
        {
            // A mark without an Id gets a new 32-character string Id before it is stored.
            if (string.IsNullOrEmpty(m.Id))
                m.Id = IdGenerator.GenerateString32();
            mMarks.Add(m);
            if (RendererN2KObjects.GeoController != null)
                RendererN2KObjects.AddMarkView(m);
        }

        public void RemoveMark(Mark m)
        {
            // Removes every stored mark that EqualsDalItem matches, not only the same instance.
            mMarks.RemoveAll(x => x.EqualsDalItem(m));
            if (RendererN2KObjects.GeoController != null)
                RendererN2KObjects.RemoveMarkView(m);
        }

        public void UpdateMark(Mark m)
        {
            // The matching entry is replaced by m; when there is no match, the list stays
            // unchanged but the view is still redrawn.
            int i = mMarks.FindIndex(x => x.EqualsDalItem(m));
            if (i >= 0)
                mMarks[i] = m;
            if (RendererN2KObjects.GeoController != null)
            {
                RendererN2KObjects.RemoveMarkView(m);
                RendererN2KObjects.AddMarkView(m);
            }
        }

        #endregion

        #region Routes

        public void AddRoute(Route r)
        {
            if (string.IsNullOrEmpty(r.Id))
                r.Id = IdGenerator.GenerateString32();
            // Number 0 means unassigned: the route gets the highest existing number plus one, so
            // routes 2 and 5 give 6, and an empty list gives 1.
            if (r.Number == 0)
            {
                foreach (Route x in mRoutes)
                    r.Number = Math.Max(r.Number, x.Number);
                r.Number++;
            }
            mRoutes.Add(r);
            if (RendererN2KObjects.GeoController != null)
                RendererN2KObjects.AddRouteView(r);
            // Only the new route is recomputed; the other routes' complete shapes do not change.
            CalculatePointN2K_RouteComplete(r);
        }

        public void RemoveRoute(Route r)
        {
            mRoutes.RemoveAll(x => x.EqualsDalItem(r));
            // Drops the guidance state when the removed route was the one being followed.
            if (mNearestRoute != null && mNearestRoute.EqualsDalItem(r))
                ClearNearestRoute();
            if (RendererN2KObjects.GeoController != null)
                RendererN2KObjects.RemoveRouteView(r);
        }

        /// <summary>
        /// The list entry is not replaced: this redraws r and recomputes the complete part of r as
        /// passed in.
        /// </summary>
        public void UpdateRoute(Route r)
        {
            if (RendererN2KObjects.GeoController != null)
            {
                RendererN2KObjects.RemoveRouteView(r);
                RendererN2KObjects.AddRouteView(r);
            }
            CalculatePointN2K_RouteComplete(r);
        }

        /// <summary>
        /// Ricalcola per ogni rotta il tratto percorso dai punti registrati
        /// </summary>
        public void CalculatePointN2K_RouteComplete()
        {
            foreach (Route r in mRoutes)
                CalculatePointN2K_RouteComplete(r);
        }

        private void CalculatePointN2K_RouteComplete(Route r)
        {
            // Rebuilt from scratch over all points. With no route shape or no points file, only
            // the clear and BuildCompleteShape run.
            r.ClearCompleteShape();
            if (r.Shape != null && mN2K != null)
            {
                Coordinate[] line = r.Shape.Coordinates;
                foreach (PointN2K p in mN2K.Points)
                {
                    if (p.Location == null || r.Shape.Distance(new GeoPoint(p.Location)) > mDistanceRouteFinder)
                        continue;
                    r.AddSegmentComplete(ProjectOnLine(line, p.Location), p.Depth, p);
                }
            }
            r.BuildCompleteShape(mMaxLengthSegmentRoute);
            if (RendererN2KObjects.GeoController == null)
                return;
            // A null complete shape removes the view; otherwise an existing view is updated, or a
            // new one is added.
            if (r.CompleteShape == null)
                RendererN2KObjects.RemoveRouteCompleteView(r);
            else if (!RendererN2KObjects.UpdateRouteCompleteView(r, r.CompleteShape))
                RendererN2KObjects.AddRouteCompleteView(r, r.CompleteShape);
        }

        [XmlIgnore]
        public Route NearestRoute
        {
            get { return mNearestRoute; }
        }

        [XmlIgnore]
        public double NearestRouteDistance
        {
            get { return mNearestRouteDistance; }
        }

        /// <summary>
        /// Angolo (radianti, in senso orario) della direzione della barca rispetto al tratto di rotta più vicino
        /// </summary>
        [XmlIgnore]
        public double NearestRouteAngle
        {
            get { return mNearestRouteAngle; }
        }

        /// <summary>
        /// La barca è a sinistra della rotta, nel verso della rotta
        /// </summary>
        [XmlIgnore]
        public bool NearestRouteLeftSide
        {
            get { return mNearestRouteLeftSide; }
        }

        /// <summary>
        /// Rotta attiva più vicina entro DistanceRouteFinder
        /// </summary>
        public void FindNearestRoute(Coordinate position)
        {
            // Resetting first means that when no route is in range, NearestRoute stays null
            // afterwards.
            ClearNearestRoute();
            if (position == null)
                return;
            double min = double.MaxValue;
            foreach (Route r in mRoutes)
            {
                if (!r.Active || r.Shape == null)
                    continue;
                Coordinate[] line = r.Shape.Coordinates;
                // Only active routes with a shape take part. Example with DistanceRouteFinder 10:
                // segments at 12 and 8 pick the second one; if every segment is beyond 10, none is
                // picked. Ties keep the first segment found.
                for (int i = 1; i < line.Length; i++)
                {
                    double d = ProjectOnSegment(line[i - 1], line[i], position).Distance(position);
                    if (d < min && d <= mDistanceRouteFinder)
                    {
                        min = d;
                        mNearestRoute = r;
                        mNearestSegment = i;
                    }
                }
            }
            if (mNearestRoute == null)
                return;
            Coordinate[] pts = mNearestRoute.Shape.Coordinates;
            mNearestRouteDistance = min;
            // OrientationIndex is positive when the position lies counter-clockwise from the
            // segment's a-to-b direction, which is its left side; a collinear position gives
            // false.
            mNearestRouteLeftSide = CGAlgorithms.OrientationIndex(pts[mNearestSegment - 1], pts[mNearestSegment], position) > 0;
        }

        /// <summary>
        /// The difference is normalised into (-π, π]. Example: route angle 3.0 and boat heading
        /// -3.0 give 6.0, which becomes 6.0 - 2π, about -0.28.
        /// </summary>
        public void UpdateNearestRouteAngle()
        {
            if (mNearestRoute == null || Main.PreviousCoordinate == null || Main.CurrentCoordinate == null)
                return;
            Coordinate[] pts = mNearestRoute.Shape.Coordinates;
            double angle = Angle.angle(pts[mNearestSegment - 1], pts[mNearestSegment]) - Angle.angle(Main.PreviousCoordinate, Main.CurrentCoordinate);
            while (angle > Math.PI) angle -= 2 * Math.PI;
            while (angle <= -Math.PI) angle += 2 * Math.PI;
            mNearestRouteAngle = angle;
        }

        /// <summary>
        /// mNearestSegment is left as it is, since it is read only while a nearest route is set.
        /// </summary>
        public void ClearNearestRoute()
        {
            mNearestRoute = null;
            mNearestRouteDistance = 0;
            mNearestRouteAngle = 0;
            mNearestRouteLeftSide = false;
        }

        /// <summary>
        /// Keeps the closest projection over all segments. A one-vertex line returns line[0] itself
        /// rather than a new Coordinate.
        /// </summary>
        private static Coordinate ProjectOnLine(Coordinate[] line, Coordinate p)
        {
            Coordinate best = line[0];
            for (int i = 1; i < line.Length; i++)
            {
                Coordinate c = ProjectOnSegment(line[i - 1], line[i], p);
                if (c.Distance(p) < best.Distance(p))
                    best = c;
            }
            return best;
        }

        /// <summary>
        /// Clamps the projection parameter t to [0,1]. Example with a(0,0), b(10,0): p(4,3) gives t
        /// 0.4 and the point (4,0); p(-2,5) gives t 0 and the point a. A zero-length segment
        /// returns a.
        /// </summary>
        private static Coordinate ProjectOnSegment(Coordinate a, Coordinate b, Coordinate p)
        {
            double dx = b.X - a.X, dy = b.Y - a.Y;
            double len2 = dx * dx + dy * dy;
            if (len2 == 0)
                return new Coordinate(a.X, a.Y);
            double t = Math.Max(0, Math.Min(1, ((p.X - a.X) * dx + (p.Y - a.Y) * dy) / len2));
            if (t == 0) return new Coordinate(a.X, a.Y);
            if (t == 1) return new Coordinate(b.X, b.Y);
            return new Coordinate(a.X + t * dx, a.Y + t * dy);
        }

        #endregion
    }
}
