/*
 * Holds one survey point: GPS position and quality, attitude, draft, and parallel per-sensor lists
 * of offsets, type code, stored length and decoded sensor data. Write and LoadDati share one
 * binary layout. LoadDati_Old reads a shorter layout without AltitudeGPS, PDOP and FixGPS. A
 * caller sets Location, and that value, together with roll, pitch and heading, turns each sensor's
 * readings into bathymetric coordinates, which BatimetricPoints collects and caches. The IDalItem
 * members return fixed values, and identity is the per-instance Guid.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.DAL;
using System.Drawing;
using System.Globalization;
using System.IO;
using it.Soldevia.FX.Geo.Geometries.Utilities;

namespace Nettuno2KBLL
{
    /// <summary>
    /// Class that represents a point with batimetric info and GPS.
    /// </summary>
    public class PointN2K : IDalItem
    {
        #region Private Variabili
        /// <summary>
        /// A new Guid is made by every constructor and is not written to the file, so the same
        /// record loaded twice gives two different IDs.
        /// </summary>
        public Guid ID;
        /// <summary>
        /// Defaults to the current local time from DateTime.Now until a loader or setter replaces
        /// it.
        /// </summary>
        private DateTime mUtcDate = DateTime.Now;
        /// <summary>
        /// Cache built lazily by BatimetricPoints.
        /// </summary>
        private List<GeoPoint> mBatimetricPoints;
        private int mNumber;
        private Coordinate mLocation;
        private double mLatitude;
        private double mLongitude;
        private double mAltitudeGPS;
        private double mAltitude;
        private float mPDOP;
        private byte mFixGPS;
        private int mDraft;
        private double mRoll;
        private double mPitch;
        private double mHeading;
        private double mHeave;

        /// <summary>
        /// A byte, so the file format allows at most 255 sensors per point; Write loops by this
        /// count, not by the list lengths.
        /// </summary>
        private byte mSensorCount = 0;
        /// <summary>
        /// Per-sensor lists, indexed in step with mSensorData; Write reads index i from each one
        /// for every i below mSensorCount.
        /// </summary>
        private List<int> mDeltaXSensor;
        private List<int> mDeltaYSensor;
        private List<int> mDeltaZSensor;
        private List<Int16> mSensorDataType;
        /// <summary>
        /// Lengths as read from the file; Write does not use this list and recomputes each length
        /// from the sensor's bytes.
        /// </summary>
        private List<int> mSensorDataLegnth;
        private List<ISensorData> mSensorData;
        #endregion

        #region Constructors

        /// <summary>
        /// All lists start empty and non-null, so the loaders and AddSensorData can append without
        /// checks.
        /// </summary>
        public PointN2K()
        {
            ID = Guid.NewGuid();

            mSensorCount = 0;
            mSensorData = new List<ISensorData>();
            mSensorDataLegnth = new List<int>();
            mSensorDataType = new List<Int16>();

            //record DeltaX,Y,Z for sensors
            mDeltaXSensor = new List<int>();
            mDeltaYSensor = new List<int>();
            mDeltaZSensor = new List<int>();
        }
        public PointN2K(BinaryReader reader)
            : this()
        {
            LoadDati(reader);
        }

        /// <summary>
        /// Chooses the older layout when loadOld is true; FileN2K passes true only when reading the
        /// sibling file.
        /// </summary>
        public PointN2K(BinaryReader reader, bool loadOld)
            : this()
        {
            if (loadOld)
                LoadDati_Old(reader);
            else
                LoadDati(reader);
        }


        /// <summary>
        /// Header in the current layout: four doubles, an Int64 date, a float, a byte, an Int32,
        /// four doubles and a count byte, 82 bytes in all. Each sensor then adds 18 bytes plus its
        /// data. BinaryReader exceptions on short data reach the caller.
        /// </summary>
        private void LoadDati(BinaryReader reader)
        {
            mLatitude = reader.ReadDouble();
            mLongitude = reader.ReadDouble();
            mAltitude = reader.ReadDouble();
            mAltitudeGPS = reader.ReadDouble();
            // FromBinary is the counterpart of the ToBinary call in Write, so the DateTime kind
            // survives the round trip.
            mUtcDate = DateTime.FromBinary(reader.ReadInt64());
            mPDOP = reader.ReadSingle();
            mFixGPS = reader.ReadByte();
            mDraft = reader.ReadInt32();
            mRoll = reader.ReadDouble();
            mPitch = reader.ReadDouble();
            mHeading = reader.ReadDouble();
            mHeave = reader.ReadDouble();

            mSensorCount = reader.ReadByte();
            for (int i = 0; i < mSensorCount; i++)
            {
                mDeltaXSensor.Add(reader.ReadInt32());
                mDeltaYSensor.Add(reader.ReadInt32());
                mDeltaZSensor.Add(reader.ReadInt32());

                mSensorDataType.Add(reader.ReadInt16());
                mSensorDataLegnth.Add(reader.ReadInt32());
                
                // A sensor saved with length zero gets a null entry in mSensorData, so that list
                // stays in step with mSensorCount and the other per-sensor lists.
                if (mSensorDataLegnth[i] > 0)
                {
                    byte[] buffer = reader.ReadBytes(mSensorDataLegnth[i]);
                    // The stored type code chooses the concrete sensor class that decodes the
                    // bytes.
                    mSensorData.Add(SensorDataFactory.CreateBeamData(mSensorDataType[i], buffer));
                }
                else
                    mSensorData.Add(null);
            }
        }

        /// <summary>
        /// Older header: three doubles, the date, draft, four attitude doubles and the count, 69
        /// bytes. AltitudeGPS, PDOP and FixGPS keep their zero defaults.
        /// </summary>
        private void LoadDati_Old(BinaryReader reader)
        {
            mLatitude = reader.ReadDouble();
            mLongitude = reader.ReadDouble();
            mAltitude = reader.ReadDouble();
            mUtcDate = DateTime.FromBinary(reader.ReadInt64());
            mDraft = reader.ReadInt32();
            mRoll = reader.ReadDouble();
            mPitch = reader.ReadDouble();
            mHeading = reader.ReadDouble();
            mHeave = reader.ReadDouble();

            // Zero-length sensors below are kept as null entries, as in LoadDati.
            mSensorCount = reader.ReadByte();
            for (int i = 0; i < mSensorCount; i++)
            {
                mDeltaXSensor.Add(reader.ReadInt32());
                mDeltaYSensor.Add(reader.ReadInt32());
                mDeltaZSensor.Add(reader.ReadInt32());

                mSensorDataType.Add(reader.ReadInt16());
                mSensorDataLegnth.Add(reader.ReadInt32());
                if (mSensorDataLegnth[i] > 0)
                {
                    byte[] buffer = reader.ReadBytes(mSensorDataLegnth[i]);
                    mSensorData.Add(SensorDataFactory.CreateBeamData(mSensorDataType[i], buffer));
                }
                else
                    mSensorData.Add(null);
            }
        }

        /// <summary>
        /// Field order and types must match LoadDati exactly, or the records written here cannot be
        /// read back.
        /// </summary>
        public void Write(BinaryWriter writer)
        {
            writer.Write(mLatitude);
            writer.Write(mLongitude);
            writer.Write(mAltitude);
            writer.Write(mAltitudeGPS);
            writer.Write(mUtcDate.ToBinary());
            writer.Write(mPDOP);
            writer.Write(mFixGPS);
            writer.Write(mDraft);

            writer.Write(mRoll);
            writer.Write(mPitch);
            writer.Write(mHeading);
            writer.Write(mHeave);

            // Every per-sensor list must hold at least SensorCount entries, or the indexing below
            // throws.
            writer.Write(mSensorCount);
            for (int i = 0; i < mSensorCount; i++)
            {
                writer.Write(mDeltaXSensor[i]);
                writer.Write(mDeltaYSensor[i]);
                writer.Write(mDeltaZSensor[i]);

                writer.Write(mSensorDataType[i]);
                // A null sensor is written with length zero, which the reader loads back as a
                // null entry.
                if (mSensorData[i] == null)
                {
                    writer.Write((int)0);
                }
                else
                {
                    byte[] buffer = mSensorData[i].ToBinary();
                    // The length prefix comes from the bytes just produced, so it always matches
                    // the data that follows.
                    writer.Write(buffer.Length);
                    writer.Write(buffer);
                }
            }
        }

        /// <summary>
        /// Nothing happens until a Location exists. Each non-null sensor gets the location and a
        /// rotation built from roll, pitch and heading; heave, draft and the offset lists are not
        /// passed here.
        /// </summary>
        public void CalculateBatimetricPoint()
        {
            if (mSensorData == null)
                return;

            if (mLocation == null)
                return;

            foreach (ISensorData sensor in mSensorData)
            {
                if (sensor == null) continue;
                sensor.CalculatePoints(mLocation, new RollPitchYawTransformation(mRoll, mPitch, mHeading));
            }
        }

        #endregion

        public List<GeoPoint> BatimetricPoints
        {
            get
            {
                // The list is built once and reused on later calls.
                if (mBatimetricPoints == null)
                {
                    // With no sensors the getter returns null and caches nothing.
                    if (mSensorData != null && mSensorData.Count > 0)
                    {
                        List<GeoPoint> points = new List<GeoPoint>();
                        foreach (ISensorData sensor in mSensorData)
                        {
                            if (sensor == null) continue;
                            // Computes the sensor points on demand only when a Location exists.
                            // Without one, nothing is cached and null is returned.
                            if (sensor.BatimetricPoints == null)
                                if (mLocation != null)
                                    sensor.CalculatePoints(mLocation, new RollPitchYawTransformation(mRoll, mPitch, mHeading));

                            // One non-null sensor that still has no points, for example because
                            // Location is unset, makes the whole result null and leaves the cache
                            // empty, so a later call tries again.
                            if (sensor.BatimetricPoints == null)
                                return null;

                            // Points from all sensors go into one list in sensor order. Two
                            // sensors with three coordinates each give six GeoPoints.
                            foreach (Coordinate coord in sensor.BatimetricPoints)
                                points.Add(new GeoPoint(coord));
                        }
                        mBatimetricPoints = points;
                    }
                }
                
                return mBatimetricPoints;
            }
        }

        /// <summary>
        /// Only the first sensor is read; 0 stands for both "no sensor" and a null first entry.
        /// </summary>
        public double Depth
        {
            get
            {
                if (mSensorData == null || mSensorData.Count == 0)
                    return 0;
                
                if (mSensorData[0] == null)
                    return 0;

                return mSensorData[0].GetDepth();
            }
        }

        public double Depth2
        {
            get
            {
                if (mSensorData == null || mSensorData.Count == 0)
                    return 0;

                if (mSensorData[0] == null)
                    return 0;

                // A second depth exists only when the first sensor is a DualBeamData; every other
                // case gives 0.
                if (!(mSensorData[0] is DualBeamData))
                    return 0;

                return ((DualBeamData)mSensorData[0]).Depth2;
            }
        }
        /// <summary>
        /// Forwards the value to every non-null sensor; null entries from zero-length records are
        /// skipped.
        /// </summary>
        public void AddDepthInterval(double valore)
        {
            if (mSensorData == null) return;

            foreach (ISensorData sensor in mSensorData)
                if (sensor != null)
                    sensor.AddDepthInterval(valore);
        }

        /// <summary>
        /// Progressive number of point
        /// </summary>
        public int Number
        {
            get { return mNumber; }
            set
            {
                // This setter and the setters below skip assignment when the value is unchanged;
                // they do no other validation.
                if (value == mNumber) return;
                mNumber = value;
            }
        }

        /// <summary>
        /// Location of point (rototranslated from device and navigation system)
        /// </summary>
        public Coordinate Location
        {
            get { return mLocation; }
            set
            {
                mLocation = value;
            }
        }

        /// <summary>
        /// Formats X, Y and Z with the "N" format of the current culture, separated by " - ". Z is
        /// left blank when it is NaN, and the result is empty without a Location.
        /// </summary>
        public string LocationString
        {
            get
            {
                if (mLocation == null)
                    return "";

                string loc = mLocation.X.ToString("N",CultureInfo.CurrentCulture) + " - " +
                             mLocation.Y.ToString("N", CultureInfo.CurrentCulture) + " - " +
                            (mLocation.Z.Equals(double.NaN) ? "" : mLocation.Z.ToString("N", CultureInfo.CurrentCulture));
                return loc;
            }
        }

        /// <summary>
        /// Easting if Location coordinates are projected
        /// </summary>
        public double X
        {
            get { 
                
                // 0 without a Location, which cannot be told apart from a real 0 coordinate; the
                // same holds for Y and Z.
                if (mLocation == null) return 0;

                return mLocation.X;
            }
        }

        /// <summary>
        /// Northing if Location coordinates are projected
        /// </summary>
        public double Y
        {
            get
            {
                if (mLocation == null) return 0;

                return mLocation.Y;
            }
        }

        /// <summary>
        /// Altitude if Location coordinates are projected
        /// </summary>
        public double Z
        {
            get
            {
                if (mLocation == null) 
                    return 0;
                
                return mLocation.Z;
            }
        }

        /// <summary>
        /// Latitude in WGS84(SRID=4326) if coordinates (Longitude dn Latitude) are geographic std
        /// </summary>
        public double Latitude
        {
            get { return mLatitude; }
            set
            {
                if (value == mLatitude) return;
                mLatitude = value;
            }
        }


        /// <summary>
        /// Longitude in WGS84(SRID=4326) if coordinates (Longitude dn Latitude) are geographic std
        /// </summary>
        public double Longitude
        {
            get { return mLongitude; }
            set
            {
                if (value == mLongitude) return;
                mLongitude = value;
            }
        }

        /// <summary>
        /// GPS Altitude from GPS in WGS84
        /// </summary>
        public double AltitudeGPS
        {
            get { return mAltitudeGPS; }
            set
            {
                if (value == mAltitudeGPS) return;
                mAltitudeGPS = value;
            }
        }

        /// <summary>
        /// Corrected altitude (For es.Towed GPS)
        /// </summary>
        public double Altitude
        {
            get { return mAltitude; }
            set
            {
                if (value == mAltitude) return;
                mAltitude = value;
            }
        }


        /// <summary>
        /// UTC Date Time
        /// </summary>
        public DateTime UtcDate
        {
            get { return mUtcDate; }
            set
            {
                if (value == mUtcDate) return;
                mUtcDate = value;
            }
        }

        /// <summary>
        /// GPS PDOP Dilution of precision
        /// </summary>
        public float PDOP
        {
            get { return mPDOP; }
            set
            {
                if (value == mPDOP) return;
                mPDOP = value;
            }
        }

        /// <summary>
        /// GPS FIX 0 = No fix, 1 = Normal, 2 = Differential fix
        /// </summary>
        public byte FixGPS
        {
            get { return mFixGPS; }
            set
            {
                if (value == mFixGPS) return;
                mFixGPS = value;
            }
        }

        /// <summary>
        /// Immersion in cm.
        /// </summary>
        public int Draft
        {
            get { return mDraft; }
            set
            {
                if (value == mDraft) return;
                mDraft = value;
            }
        }

        /// <summary>
        /// Roll degrees (included offset)
        /// </summary>
        public double Roll
        {
            get { return mRoll; }
            set
            {
                if (value == mRoll) return;
                mRoll = value;
            }
        }

        /// <summary>
        /// Pitch degrees (included offset)
        /// </summary>
        public double Pitch
        {
            get { return mPitch; }
            set
            {
                if (value == mPitch) return;
                mPitch = value;
            }
        }

        /// <summary>
        /// Degree from North (included offset)
        /// </summary>
        public double Heading
        {
            get { return mHeading; }
            set
            {
                if (value == mHeading) return;
                mHeading = value;
            }
        }

        /// <summary>
        /// Variation avanti dietro in Cm
        /// </summary>
        public double Heave
        {
            get { return mHeave; }
            set
            {
                if (value == mHeave) return;
                mHeave = value;
            }
        }


        /// <summary>
        /// Numbers of batimetric data sensors
        /// </summary>
        public byte SensorCount
        {
            get { return mSensorCount; }
            set
            {
                // Not checked against the list lengths; a maintainer changing it must keep it
                // equal to their counts for Write to work.
                mSensorCount = value;
            }
        }

        public List<int> DeltaXSensor
        {
            get { return mDeltaXSensor; }
            set
            {
                if (value == mDeltaXSensor) return;
                mDeltaXSensor = value;
            }
        }

        public List<int> DeltaYSensor
        {
            get { return mDeltaYSensor; }
            set
            {
                if (value == mDeltaYSensor) return;
                mDeltaYSensor = value;
            }
        }

        public List<int> DeltaZSensor
        {
            get { return mDeltaZSensor; }
            set
            {
                if (value == mDeltaZSensor) return;
                mDeltaZSensor = value;
            }
        }

        public List<Int16> SensorDataType
        {
            get { return mSensorDataType; }
            set
            {
                if (value == mSensorDataType) return;
                mSensorDataType = value;
            }
        }

        /// <summary>
        /// Filled only by the loaders; AddSensorData does not append to it.
        /// </summary>
        public List<int> SensorDataLegnth
        {
            get { return mSensorDataLegnth; }
            set
            {
                if (value == mSensorDataLegnth) return;
                mSensorDataLegnth = value;
            }
        }

        public List<ISensorData> SensorData
        {
            get { return mSensorData; }
            set
            {
                if (value == mSensorData) return;
                mSensorData = value;
            }
        }

        public void AddSensorData(ISensorData sensorData)
        {
            // Adds a sensor with zero X, Y and Z offsets.
            AddSensorData(sensorData, 0, 0, 0);
        }

        public void AddSensorData(ISensorData sensorData, int deltaX, int deltaY, int deltaZ)
        {
            // A null sensor is ignored, so the count and the lists stay unchanged.
            if (sensorData == null)
                return;

            // Increments the count and appends to the data, type and offset lists together so
            // their indices stay aligned.
            mSensorCount++;
            mSensorData.Add(sensorData);

            mSensorDataType.Add(sensorData.SensorType());

            mDeltaXSensor.Add(deltaX);
            mDeltaYSensor.Add(deltaY);
            mDeltaZSensor.Add(deltaZ);
        }
        #region IDalItem

        public string ClassDescription
        {
            // Fixed description returned for every point.
            get { return "Punto Batimetrico"; }
        }

        public Image ClassImage
        {
            get { return null; }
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

        public bool EditEntity
        {
            get { return true; }
            set { }
        }

        public bool EqualsDalItem(IDalItem obj)
        {
            // Equality is decided by ID alone. Any other object type is never equal, and points
            // with identical data but separate instances compare unequal.
            if (!(obj is PointN2K)) 
                return false;

            if ((obj as PointN2K).ID.Equals(ID)) return true;

            return false;
        }

        public bool IsValidEntity()
        {
            // Every point is reported valid; no field is checked.
            return true; 
        }

        public string LabelEntity
        {
            get { return ""; }
        }

        public bool RegisterEdit
        {
            get { return true; }
            set { }
        }

        public void Save(IDataProvider dp)
        {
        }

        public void Save()
        {
        }

        public string ToHtml()
        {
            return "";
        }
        #endregion
    
    }


}
