/*
 * Contract for sensor readings: a type code, byte serialization, depth access and shifting, and
 * computing sounding coordinates from a base point.
 */
using System.Collections.Generic;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GPS;

namespace Nettuno2KBLL
{
  public interface ISensorData
  {
    short SensorType();
    void FromBinary(byte[] data);
    byte[] ToBinary();
    void CalculatePoints(Coordinate basepoint, ICoordinateFilter RPYfilter);
    Coordinate CenterPoint { get;}
    List<Coordinate> BatimetricPoints {get;}
    
    double GetDepth();
    void AddDepthInterval(double value);
  }
}
