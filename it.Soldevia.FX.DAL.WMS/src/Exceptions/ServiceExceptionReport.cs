/*
 * Reads an OGC ServiceExceptionReport element into its version attribute and the list of
 * ServiceException messages. It accepts a plain XmlReader positioned on the report's start tag.
 * Unlike the capabilities parsers, it wraps every failure in a plain Exception.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace it.Soldevia.FX.DAL.WMS.Exceptions
{
  public class ServiceExceptionReport
  {
    #region declarations
    public const string XmlName = "ServiceExceptionReport";

    public string Version = null;
    public List<string> ServiceExceptions = new List<string>();
    #endregion

    #region Xml parser
    public static ServiceExceptionReport ReadFrom(XmlReader reader)
    {
      try
      {
        ServiceExceptionReport record = new ServiceExceptionReport();
        String txt;

        if (reader.HasAttributes)
        {
          while (reader.MoveToNextAttribute())
          {
            txt = reader.ReadContentAsString();
            // Empty attribute values are skipped, and only the version attribute is kept.
            if (txt.Length > 0)
            {
              switch (reader.Name)
              {
                case "version": record.Version = txt; break;
              }
            }
          }
          // Returns the reader from the last attribute to the element, so IsEmptyElement and Read
          // act on the element.
          reader.MoveToElement();
        }

        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == XmlName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              switch (reader.Name)
              {
                case "ServiceException":
                  // Line feeds are removed and outer whitespace trimmed, e.g. a message of
                  // newline, two spaces, "Layer not found", newline becomes "Layer not found".
                  record.ServiceExceptions.Add(reader.ReadString().Replace("\n", "").Trim());
                  break;
              }
            }
            reader.Read();
          }
        }

        return record;
      }
      catch (Exception ex)
      {
        throw new Exception(String.Format("Could not read {0} element.", XmlName), ex);
      }
    }
    #endregion
  }
}
