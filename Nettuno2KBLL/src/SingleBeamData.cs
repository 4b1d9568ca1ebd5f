/*
 * Single-beam depth reading, reported as sensor type 0: one depth value, stored as the 8 bytes of
 * a double. CalculatePoints places the seabed point at that depth below the base point, after the
 * roll/pitch/yaw filter.
 */
using System;
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Geometries;

namespace Nettuno2KBLL
{
  public class SingleBeamData : ISensorData
  {
    Coordinate mCenterPoint;
    List<Coordinate> mBatimetricPoints;
    double mDepth;

    public SingleBeamData()
    {
    }

    public SingleBeamData(double depth)
    {
      mDepth = depth;
    }

    #region ISensorData Membri di

    public short SensorType()
    {
      return 0;
    }

    /// <summary>
    /// Reads the first 8 bytes as a double; an array that cannot supply them is ignored and the
    /// depth stays unchanged.
    /// </summary>
    public void FromBinary(byte[] data)
    {
      try
      {
        mDepth = BitConverter.ToDouble(data, 0);
      }
      catch
      { }
    }

    public byte[] ToBinary()
    {
      return BitConverter.GetBytes(mDepth);
    }

    #endregion

    public Coordinate CenterPoint
    {
      get { return mCenterPoint; }
    }

    public List<Coordinate> BatimetricPoints
    {
      get { return mBatimetricPoints; }
    }

    public void CalculatePoints(Coordinate basepoint, ICoordinateFilter RPYfilter)
    {
      //calcola la posizione del sensore
      Coordinate dynamic_pt = new Coordinate(0.0, 0.0, mDepth * -1);
      // The filter acts on the vertical offset (0, 0, -depth); for depth 12.5, that is (0, 0,
      // -12.5).
      RPYfilter.Filter(dynamic_pt);

      mCenterPoint = new Coordinate(basepoint.X + dynamic_pt.X, basepoint.Y + dynamic_pt.Y, basepoint.Z + dynamic_pt.Z);

      // A new list is created on each call and holds only the center point.
      mBatimetricPoints = new List<Coordinate>();
      mBatimetricPoints.Add(mCenterPoint);
    }

    public double GetDepth()
    {
      return mDepth;
    }

    public void AddDepthInterval(double value)
    {
      mDepth += value;
    }

    public double Depth
    {
      get { return mDepth; }
      set { mDepth = value; }
    }
  }
}
