/*
 * Builds a Style from its XML element, copying Abstract, Name and Title text and delegating the
 * LegendURL child to LegendUrl.ReadFrom. The reader must start on the Style start tag and ends on
 * its end tag. A self-closing element gives a Style with all fields null.
 */
using System;
using System.Xml;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  public class Style
  {
    #region declarations
    public const string XmlName = "Style";

    public string Abstract = null;
    public String Name = null;
    public string Title = null;
    public LegendUrl LegendUrl = null;
    #endregion

    #region Xml parser
    public static Style ReadFrom(OgcXmlReader reader)
    {
      try
      {
        Style style = new Style();

        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == Style.XmlName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              switch (reader.Name)
              {
                case "Abstract":
                  style.Abstract = reader.ReadString();
                  break;
                case "Name":
                  style.Name = reader.ReadString();
                  break;
                case "Title":
                  style.Title = reader.ReadString();
                  break;
                // The element is matched as LegendURL with upper-case URL, unlike the field name;
                // other spellings are ignored.
                case "LegendURL":
                  style.LegendUrl = LegendUrl.ReadFrom(reader);
                  break;
              }
            }
            reader.Read();
          }
        }

        return style;
      }
      catch (Exception ex)
      {
        // Connector exceptions from nested parsers pass through; anything else is wrapped with the
        // element name.
        if (ex is Exceptions.OgcConnectorException) throw ex;
        throw new Exceptions.OgcConnectorException(String.Format("Could not read {0} element.", XmlName), ex);
      }
    }
    #endregion
  }
}
