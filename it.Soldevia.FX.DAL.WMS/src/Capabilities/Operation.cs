/*
 * Parses one operation element of a capabilities Request block into an Operation. The element's
 * name is the OperationName value itself. The class also exposes the HTTP GET and POST endpoints
 * found under its DCPType. Format text, ResultFormat child names and the SchemaDescriptionLanguage
 * child name are gathered here. Two private helpers each read up to their own end tag, so the main
 * loop's trailing Read continues from there.
 */
using System;
using System.Xml;
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  public class Operation
  {
    #region declarations
    public List<String> Formats = new List<string>();
    public DcpType DcpType = null;

    public string SchemaDescriptionLanguage = null;

    private OperationName _operationName;
    #endregion
    #region Xml parser
    public static Operation ReadFrom(OgcXmlReader reader, OperationName operationName)
    {
      // The enum member's name is the expected end tag, e.g. GetMap stops the loop at the closing
      // GetMap tag.
      string elementName = operationName.ToString();

      try
      {
        Operation operation = new Operation(operationName);

        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == elementName))
          {
            if (reader.NodeType == XmlNodeType.Element)
            {
              switch (reader.Name)
              {
                case "Format":
                  operation.Formats.Add(reader.ReadString());
                  break;
                case "ResultFormat":
                  ReadResultFormat(reader, operation);
                  break;
                case "SchemaDescriptionLanguage":
                  ReadSchemaDescriptionLanguage(reader, operation);
                  break;
                case "DCPType":
                  operation.DcpType = DcpType.ReadFrom(reader);
                  break;
              }
            }
            reader.Read();
          }
        }

        return operation;
      }
      catch (Exception ex)
      {
        // Exceptions from the helpers are already OgcConnectorException and pass through
        // unchanged, keeping their more specific message.
        if (ex is Exceptions.OgcConnectorException) throw ex;
        throw new Exceptions.OgcConnectorException(String.Format("Could not read {0} element.", elementName), ex);
      }
    }

    private static void ReadSchemaDescriptionLanguage(OgcXmlReader reader, Operation operation)
    {
      try
      {
        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == "SchemaDescriptionLanguage"))
          {
            // Each child element overwrites the value, so only the last child's name is kept.
            if (reader.NodeType == XmlNodeType.Element)
            {
              operation.SchemaDescriptionLanguage =
                  reader.Name;
            }
            reader.Read();
          }
        }
      }
      catch (Exception ex)
      {
        // Unlike the public parser, this wraps every failure, even one that is already an
        // OgcConnectorException.
        throw new Exceptions.OgcConnectorException("Could not read SchemaDescriptionLanguage element.", ex);
      }
    }

    private static void ReadResultFormat(OgcXmlReader reader, Operation operation)
    {
      try
      {
        if (!reader.IsEmptyElement)
        {
          reader.Read();
          while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == "ResultFormat"))
          {
            // Child element names, not their text, are added, so these entries land in the same
            // Formats list as plain Format text.
            if (reader.NodeType == XmlNodeType.Element)
            {
              operation.Formats.Add(reader.Name);
            }
            reader.Read();
          }
        }
      }
      catch (Exception ex)
      {
        throw new Exceptions.OgcConnectorException("Could not read ResultFormat element.", ex);
      }
    }
    #endregion

    #region Constructor functions
    /// <summary>
    /// The name is fixed at construction and exposed read-only through OperationName.
    /// </summary>
    public Operation(OperationName operationName)
    {
      _operationName = operationName;
    }
    #endregion

    #region Public Properties
    public string HttpGetOnlineResource
    {
      get
      {
        // Returns null unless a DCPType with an HTTP part lists a Get method. ContainsKey is
        // checked first, so a missing entry is never indexed.
        if (DcpType != null && DcpType.Http != null && DcpType.Http.Methods.ContainsKey(MethodName.Get))
        {
          return DcpType.Http.Methods[MethodName.Get].OnlineResource;
        }
        return null;
      }
    }

    public string HttpPostOnlineResource
    {
      get
      {
        // Same chain as the GET property, looking up the Post entry instead.
        if (DcpType != null && DcpType.Http != null && DcpType.Http.Methods.ContainsKey(MethodName.Post))
        {
          return DcpType.Http.Methods[MethodName.Post].OnlineResource;
        }
        return null;
      }
    }

    public OperationName OperationName
    {
      get
      {
        return _operationName;
      }
    }
    #endregion
  }
}
