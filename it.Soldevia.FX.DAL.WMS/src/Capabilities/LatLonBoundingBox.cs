/*
 * Reads a LatLonBoundingBox element through the shared BoundingBox parser, filling a fresh
 * LatLonBoundingBox instance.
 */
namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  public class LatLonBoundingBox : BoundingBox
  {
    public const string XmlName = "LatLonBoundingBox";

    public static LatLonBoundingBox ReadFrom(OgcXmlReader reader)
    {
       return BoundingBox.ReadFrom(reader, new LatLonBoundingBox(), XmlName) as LatLonBoundingBox;
    }
  }
}
