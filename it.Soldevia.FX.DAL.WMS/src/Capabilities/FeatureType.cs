/*
 * Builds a FeatureType from its XML element with a forward-only reader. It copies the text of
 * known child elements into public fields and hands LatLonBoundingBox to its own parser. The
 * reader must sit on the FeatureType start tag and is left on the matching end tag, so the
 * caller's loop resumes after it. Unknown children are stepped over, and any failure other than a
 * connector exception is wrapped in an OgcConnectorException.
 */
using System;
using System.Xml;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  public class FeatureType
  {
    #region declarations
    public const string XmlName = "FeatureType";

    public string Abstract = null;
    public string Keywords = null;
    public string Name = null;
    public string SRS = null;
    public string Title = null;
    public LatLonBoundingBox LatLonBoundingBox = null;
    #endregion

    #region Xml parser
    public static FeatureType ReadFrom(OgcXmlReader reader)
    {
      try
      {
        FeatureType featureType = new FeatureType();

        // A self-closing element yields an instance with every field left null.
        if (!reader.IsEmptyElement)
        {
          reader.Read();
          // Only the closing tag named FeatureType ends the loop. A child that appears twice
          // overwrites the earlier value.
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == FeatureType.XmlName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              switch (reader.Name)
              {
                case "Abstract":
                  featureType.Abstract = reader.ReadString();
                  break;
                case "Keywords":
                  featureType.Keywords = reader.ReadString();
                  break;
                case "Name":
                  featureType.Name = reader.ReadString();
                  break;
                case "SRS":
                  featureType.SRS = reader.ReadString();
                  break;
                case "Title":
                  featureType.Title = reader.ReadString();
                  break;
                case "LatLonBoundingBox":
                  featureType.LatLonBoundingBox = LatLonBoundingBox.ReadFrom(reader);
                  break;
              }
            }
            reader.Read();
          }
        }

        return featureType;
      }
      catch (Exception ex)
      {
        if (ex is Exceptions.OgcConnectorException) throw ex;
        throw new Exceptions.OgcConnectorException(String.Format("Could not read {0} element.", XmlName), ex);
      }
    }
    #endregion
  }
}
