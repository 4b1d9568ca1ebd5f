/*
 * Parses a capabilities document root into an OgcCapabilities response, keeping its version
 * attribute and the Service and Capability sections, which have their own readers. A plain
 * XmlReader is wrapped in an OgcXmlReader so the nested parsers get the type they expect. The
 * reader must be positioned on the root start tag. That tag's name is both the end tag to stop at
 * and the value stored in XmlName.
 */
using System;
using System.Xml;
using it.Soldevia.FX.DAL.WMS.Capabilities;

namespace it.Soldevia.FX.DAL.WMS
{
  public class OgcCapabilities : OgcResponse
  {
    #region Xml parser
    /// <summary>
    /// Creates an instance of the OgcCapabilities class using the specified reader to determine
    /// its contents.
    /// </summary>
    /// <param name="xmlReader">The <see cref="XmlReader"/> to use in determining the class' contents.</param>
    /// <returns>A new instance of the <see cref="OgcCapabilities"/> class with the specified contents.</returns>
    public static OgcCapabilities ReadFrom(XmlReader xmlReader)
    {
      // Default name for the error message if a failure happens before the root name is read.
      string elementName = "Capabilities";

      try
      {
        OgcXmlReader reader = xmlReader as OgcXmlReader;
        if (reader == null)
        {
          reader = new OgcXmlReader(xmlReader);
        }

        OgcCapabilities capabilities = new OgcCapabilities();

        elementName = reader.Name;
        string txt;

        if (reader.HasAttributes)
        {
          while (reader.MoveToNextAttribute())
          {
            txt = reader.ReadContentAsString();
            if (txt.Length > 0)
            {
              switch (reader.Name)
              {
                case "version": capabilities.Version = txt; break;
              }
            }
          }
          // Moves back from the last attribute to the element, so IsEmptyElement and the first
          // Read act on the root element.
          reader.MoveToElement();
        }

        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == elementName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              switch (reader.Name)
              {
                case "Capability":
                  capabilities.Capability = Capability.ReadFrom(reader);
                  break;
                case "Service":
                  capabilities.Service = Service.ReadFrom(reader);
                  break;
              }
            }
            reader.Read();
          }
        }

        capabilities.XmlName = elementName;

        return capabilities;
      }
      catch (Exception ex)
      {
        // Nested parsers already throw OgcConnectorException, which is rethrown as is; other
        // failures are wrapped.
        if (ex is Exceptions.OgcConnectorException) throw ex;
        throw new Exceptions.OgcConnectorException(String.Format("Could not read {0} element.", elementName), ex);
      }
    }
    #endregion


    #region declarations
    public Capability Capability = null;
    public Service Service = null;

    public String Version = null;
    #region template
    public string XmlName = null;
    #endregion
    #endregion
  }
}
