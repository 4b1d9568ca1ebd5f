/*
 * Holds a boat's outline dimensions and sensor offsets and turns them into a polygon used as its
 * Shape. Changing any of the four dimension properties rebuilds the polygon through CreateShape.
 * CreateShape also recomputes MaxDimension and copies the GPS and single-beam offsets from the
 * VesselPointSensor list. Assigning a different Shape raises GeometryChanged. ShapeData serializes
 * the shape to XML as WKB bytes, while Shape and the edit flags are excluded. Clone, CopyFrom and
 * CreateNew build or overwrite vessels, and IDalItem identity rests on Id alone.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using it.Soldevia.FX.Geo.Geometries;
using System.Linq;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.IO;

namespace Nettuno2KBLL
{
    public class Vessel : IDalItem
    {
        private String mId;
        private String mName;
        private Geometry mShape;
        /// <summary>
        /// Defaults describe a hull 2 wide and 4 long with a bow section of 1.
        /// </summary>
        private double mWidthMax = 2;
        private double mWidthMin = 2;
        private double mLengthTot = 4;
        private double mLengthBow = 1;
        /// <summary>
        /// Only CreateShape sets this, as the largest of the two widths, the total length and the
        /// total length plus the bow length.
        /// </summary>
        public double MaxDimension;
        public double DeltaX_SingleBeam = 0; //distanza x della single beam rispetto al centro
        public double DeltaY_SingleBeam = 0;
        public double DeltaX_GPS = 0;  //distanza x dal gps rispetto al centro
        public double DeltaY_GPS = 0;
        /// <summary>
        /// One static reader is shared by every instance for decoding ShapeData.
        /// </summary>
        private static WKBReader _Reader = new WKBReader();
        private List<VesselPointSensor> mVesselPoints = new List<VesselPointSensor>();
        /// <summary>
        /// Raised by the Shape setter only, with null event arguments.
        /// </summary>
        public event EventHandler GeometryChanged;
        /// <summary>
        /// Created lazily by AddPropertyUpdate.
        /// </summary>
        private List<System.Reflection.PropertyInfo> _editProperties;

        #region Metodi e Proprietà di IDALItem

        private bool _edit = false;
        private bool _registeredit = false;       

        [XmlIgnore]
        public bool EditEntity
        {
            get { return _edit; }
            set { _edit = value; }
        }

        [XmlIgnore]
        public bool RegisterEdit
        {
            get { return _registeredit; }
            set
            {
                _registeredit = value;
            }
        }

         /// <summary>
         /// Adds each property at most once, creating the list on first use.
         /// </summary>
         private void AddPropertyUpdate(System.Reflection.PropertyInfo prop)
         {
             if (_editProperties == null) _editProperties = new List<System.Reflection.PropertyInfo>();
             if (!_editProperties.Contains(prop)) _editProperties.Add(prop);
         }

        /// <summary>
        /// Matches on Id only, so two vessels with different dimensions but the same Id are the
        /// same entity.
        /// </summary>
        public bool EqualsDalItem(IDalItem obj)
        {
            if (obj == null) return false;
            if (!(obj is Vessel)) return false;

            if (((Vessel)obj).Id == this.mId)
                return true;

            return false;
        }

        public bool IsValidEntity()
        {
            return true;
        }

        public string LabelEntity
        {
            get { return this.mName; }
        }

        public void Save(IDataProvider dp)
        {
        }

        public void Save()
        {
        }

        #endregion

        #region Proprietà

        public Vessel()
        {

        }

        public string Id
        {
            get { return mId; }
            set { mId = value; }
        }

        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Equal values return early, which avoids rebuilding. Each real change rebuilds the whole
        /// shape, so setting all four dimensions can run CreateShape four times.
        /// </summary>
        public double WidthMax
        {
            get { return mWidthMax; }
            set
            {
                if (mWidthMax == value)
                    return;
                mWidthMax = value;
                CreateShape();
            }
        }

        public double WidthMin
        {
            get { return mWidthMin; }
            set
            {
                if (mWidthMin == value)
                    return;
                mWidthMin = value;
                CreateShape();
            }
        }

        public double LengthTot
        {
            get { return mLengthTot; }
            set
            {
                if (mLengthTot == value)
                    return;
                mLengthTot = value;
                CreateShape();
            }
        }

        public double LengthBow
        {
            get { return mLengthBow; }
            set
            {
                if (mLengthBow == value)
                    return;
                mLengthBow = value;
                CreateShape();
            }
        }

        [XmlIgnore]
        public Geometry Shape 
        {
            get { return mShape; }
            set 
            {
                // When no shape is held yet, any assignment, even null, is stored and raises
                // GeometryChanged. An equal geometry returns silently.
                if (mShape != null && mShape.Equals(value))
                    return;
                mShape = value;
                if (GeometryChanged != null)
                    GeometryChanged(this, null);
            }
        }

        /// <summary>
        /// With the defaults, MaxDimension is max(2, 4, 1 + 4, 2) = 5.
        /// </summary>
        public void CreateShape()
        {
            MaxDimension = mWidthMin;
            MaxDimension = Math.Max(MaxDimension, mLengthTot);
            MaxDimension = Math.Max(MaxDimension, mLengthBow + mLengthTot);
            MaxDimension = Math.Max(MaxDimension, mWidthMax);

            List<Coordinate> coords = new List<Coordinate>();
            // The stern edge lies at Y = -LengthTot/2 with width WidthMin, and the bow shoulders
            // lie at LengthTot/2 - LengthBow with width WidthMax. The defaults give (-1,-2),
            // (1,-2), (1,1), (0,2), (-1,1), back to (-1,-2).
            coords.Add(new Coordinate(-mWidthMin/2, -mLengthTot/2));
            coords.Add(new Coordinate(mWidthMin/2, -mLengthTot/2));
            coords.Add(new Coordinate(mWidthMax/2, mLengthTot/2 - mLengthBow));
            coords.Add(new Coordinate(0/2, mLengthTot/2 ));
            coords.Add(new Coordinate(-mWidthMax/2, mLengthTot/2 -mLengthBow));
            // The first point is repeated so the ring is closed.
            coords.Add(new Coordinate(-mWidthMin/2, -mLengthTot/2));

            // Assigning through Shape rather than mShape lets GeometryChanged fire.
            Shape = new Polygon(new LinearRing(coords.ToArray()));
            // The GPS offsets are reset here but the single-beam offsets are not, so a vessel
            // without a "Single Beam" sensor keeps its earlier values.
            DeltaX_GPS = 0;
            DeltaY_GPS = 0;

            // Type names are matched exactly, and when several sensors share a type the last one
            // in the list wins.
            foreach (VesselPointSensor vps in VesselPoints)
            {
                if (vps.SensorType == "Gps")
                {
                    DeltaX_GPS = vps.DeltaX;
                    DeltaY_GPS = vps.DeltaY;
                }

                if (vps.SensorType == "Single Beam")
                {
                    DeltaX_SingleBeam = vps.DeltaX;
                    DeltaY_SingleBeam = vps.DeltaY;
                }
            }
        }

     
        public List<VesselPointSensor> VesselPoints
        {
            get { return mVesselPoints; }
            set { mVesselPoints = value; }
        }

        /// <summary>
        /// Encodes the shape as WKB for XML under the element name "Shape". The getter needs a
        /// shape to be set. The setter stores the geometry directly, without raising
        /// GeometryChanged.
        /// </summary>
        [XmlElement(ElementName = "Shape")]
        public byte[] ShapeData
        {
            get { return mShape.ToBinary(); }
            set { mShape = _Reader.Read(value); }
        }

        #endregion

        #region Metodi

        /// <summary>
        /// CreateShape runs once the sensors are copied, so the Delta fields follow them. Shape
        /// then receives the same geometry object. The list is new but holds the same sensor
        /// objects.
        /// </summary>
        public Vessel Clone()
        {
            Vessel v = new Vessel();
            v.Id = this.Id;
            v.LengthBow  = this.LengthBow;
            v.LengthTot = this.LengthTot;
            v.WidthMax = this.WidthMax;
            v.WidthMin = this.WidthMin;
            v.Name = this.Name;
            v.VesselPoints = new List<VesselPointSensor>();
            v.VesselPoints.AddRange(this.VesselPoints);
            v.CreateShape();
            v.Shape = this.Shape;
            return v;
        }

        /// <summary>
        /// Overwrites this vessel in place through the property setters. The sensor list is swapped
        /// before CreateShape so the offsets come from v's sensors.
        /// </summary>
        public void CopyFrom(Vessel v)
        {
            this.Id = v.Id;
            this.LengthBow = v.LengthBow;
            this.LengthTot = v.LengthTot;
            this.WidthMax = v.WidthMax;
            this.WidthMin = v.WidthMin;
            this.Name = v.Name;
            mVesselPoints = new List<VesselPointSensor>();
            mVesselPoints.AddRange(v.VesselPoints);
            CreateShape();
            // Shares v's geometry object, and raises GeometryChanged unless it equals the one just
            // built.
            this.Shape = v.Shape;
        }

        /// <summary>
        /// The default shape is built before any sensor exists.
        /// </summary>
        public static Vessel CreateNew()
        {
            Vessel vessel = new Vessel();
            vessel.Id = IdGenerator.GenerateString32();
            vessel.CreateShape();
            // The added GPS sensor has zero offsets, which matches the GPS deltas CreateShape left
            // at 0.
            vessel.VesselPoints.Add(new VesselPointSensor("Gps"));
            return vessel;
        }

        #endregion

        #region Metodi di IDALItem

        public string ClassDescription
        {
            get { return "Imbarcazione"; }
        }

        public System.Drawing.Image ClassImage
        {
            get { return null; }
        }

        public void Delete(IDataProvider dp)
        {
            // Non dovrebbe mai essere richiesto il delete di una nave
            throw new NotImplementedException();
        }

        public void Delete()
        {
            // Non dovrebbe mai essere richiesto il delete di una nave
            throw new NotImplementedException();
        }

        public string DetailsHTML
        {
            get { throw new NotImplementedException(); }
        }


        public string ToHtml()
        {
            return null;
        }

        public override string ToString()
        {
            return LabelEntity;
        }

        #endregion
    }


    /// <summary>
    /// One sensor mounted on the vessel, with its offset from the hull centre and a type name that
    /// CreateShape compares against "Gps" and "Single Beam".
    /// </summary>
    public class VesselPointSensor 
    {
        private double mDeltaX;
        private double mDeltaY;
        private String mSensorType;

        /// <summary>
        /// Parameterless constructor, as XmlSerializer requires for list items.
        /// </summary>
        public VesselPointSensor()
        {
        }

        public VesselPointSensor(String sensorType)
        {
            mSensorType = sensorType;
        }

        public double DeltaX
        {
            get { return mDeltaX; }
            set { mDeltaX = value; }
        }

        public double DeltaY
        {
            get { return mDeltaY; }
            set { mDeltaY = value; }
        }

        public String SensorType
        {
            get { return mSensorType; }
            set { mSensorType = value; }
        }

        /// <summary>
        /// Returns a separate copy of the values, unlike Vessel.Clone, which keeps the same sensor
        /// objects.
        /// </summary>
        public VesselPointSensor Clone()
        {
            VesselPointSensor v = new VesselPointSensor();
            v.DeltaX = this.DeltaX;
            v.DeltaY = this.DeltaY;
            v.SensorType = this.SensorType;
            return v;
        }

        public void CopyFrom(VesselPointSensor vps)
        {
            this.DeltaY = vps.DeltaY;
            this.DeltaX = vps.DeltaX;
            this.SensorType = vps.SensorType;
        }

    }
}
