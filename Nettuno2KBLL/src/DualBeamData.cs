/*
 * Holds two depth readings and stores them as sixteen bytes, two doubles in BitConverter order. It
 * turns only the first depth into one sounding point, and CalculatePoints must run before
 * CenterPoint or BatimetricPoints is read, since both stay null until then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Geo.IO;
using it.Soldevia.FX.Geo.Geometries;
using Nettuno2KBLL;
using it.Soldevia.FX.GPS;

namespace Nettuno2KBLL
{
  public class DualBeamData : ISensorData
  {
    Coordinate mCenterPoint;
    List<Coordinate> mBatimetricPoints;
    double mDepth;
    double mDepth2;

    public DualBeamData()
    {
    }

    public DualBeamData(double depth, double depth2)
    {
      mDepth = depth;
      mDepth2 = depth2;
    }

    #region ISensorData Membri di

    public short SensorType()
    {
      return 1;
    }

    /// <summary>
    /// Each double is read on its own, so an 8-byte array sets only the first depth and shorter
    /// input leaves both unchanged.
    /// </summary>
    public void FromBinary(byte[] data)
    {
      try
      {
        mDepth = BitConverter.ToDouble(data, 0);
      }
      catch
      { }

      try
      {
        mDepth2 = BitConverter.ToDouble(data, 8);
      }
      catch
      { }
    }

    public byte[] ToBinary()
    {
      var da = new List<byte>();
      da.AddRange(BitConverter.GetBytes(mDepth));
      da.AddRange(BitConverter.GetBytes(mDepth2));
      return da.ToArray();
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

    /// <summary>
    /// The offset starts at -depth on Z, is passed to the filter, and is then added to the base
    /// point; e.g. depth 5, a filter that leaves the point unchanged and base (100, 200, 0) give
    /// (100, 200, -5).
    /// </summary>
    public void CalculatePoints(Coordinate basepoint, ICoordinateFilter RPYfilter)
    {
      //calcola la posizione del sensore
      Coordinate dynamic_pt = new Coordinate(0.0, 0.0, mDepth * -1);
      RPYfilter.Filter(dynamic_pt);

      mCenterPoint = new Coordinate(basepoint.X + dynamic_pt.X, basepoint.Y + dynamic_pt.Y, basepoint.Z + dynamic_pt.Z);

      //inserisce il punto della batimetrica            
      mBatimetricPoints = new List<Coordinate>();
      mBatimetricPoints.Add(mCenterPoint);
    }
    public double GetDepth()
    {
      //torna la variazione del sonar
      return mDepth;
    }

    public void AddDepthInterval(double value)
    {
      mDepth += value;
      mDepth2 += value;
    }

    public double Depth
    {
      get
      {
        return mDepth;
      }
      set
      {
        if (value == mDepth)
          return;
        mDepth = value;
      }
    }

    public double Depth2
    {
      get
      {
        return mDepth2;
      }
      set
      {
        if (value == mDepth2)
          return;
        mDepth2 = value;
      }
    }
  }
}
