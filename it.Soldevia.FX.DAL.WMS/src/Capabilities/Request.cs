/*
 * Parses the Request block of a capabilities document into a dictionary of operations keyed by
 * OperationName. Each recognised child element is handed to Operation.ReadFrom.
 */
using System;
using System.Collections.Generic;
using System.Xml;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  public class Request
  {
    #region declarations
    public const string XmlName = "Request";

    public Dictionary<OperationName, Operation> Operations = new Dictionary<OperationName, Operation>();
    #endregion

    #region Xml parser
    public static Request ReadFrom(OgcXmlReader reader)
    {
      // Child names are matched case-sensitively against the enum member names; elements with any
      // other name are skipped.
      List<String> names = new List<String>(Enum.GetNames(typeof(OperationName)));

      try
      {
        Request request = new Request();

        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == Request.XmlName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              if (names.IndexOf(reader.Name) >= 0)
              {
                OperationName operationName = (OperationName)Enum.Parse(typeof(OperationName), reader.Name);
                // A second element with the same operation name makes Add throw, and that failure
                // is wrapped in an OgcConnectorException.
                request.Operations.Add(operationName, Operation.ReadFrom(reader, operationName));
              }
            }
            reader.Read();
          }
        }

        return request;
      } catch (Exception ex)
      {
        if (ex is Exceptions.OgcConnectorException) throw ex;
        throw new Exceptions.OgcConnectorException(String.Format("Could not read {0} element.", XmlName), ex);
      }
    }
    #endregion
  }
}
