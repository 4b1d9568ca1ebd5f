/*
 * Builds a map from HTTP method to its parsed Method entry by reading the children of an HTTP
 * element from an OgcXmlReader. ReadFrom expects the reader to sit on the HTTP start element and
 * moves it forward until the matching end element. Each child element named like a MethodName
 * value is handed to Method.ReadFrom with the same reader. Other elements are passed over. Any
 * failure comes out as an OgcConnectorException.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class Http
    {
        #region Public Constants

        public const string XmlName = "HTTP";

        #endregion 

        #region Public Instance Fields

        // The HTTP method tags, by method name
        public Dictionary<MethodName, Method> Methods = new Dictionary<MethodName, Method>();

        #endregion

        #region Public Static Functions

        public static Http ReadFrom(OgcXmlReader reader)
        {
            // Element names are matched against the enum member names exactly as written, so "Get"
            // and "Post" are recognised but "GET" is not.
            List<string> lNames = new List<string>(Enum.GetNames(typeof(MethodName)));

            try
            {
                Http lHttp = new Http();

                // Just go through the nodes and fill in the values we find.
                if (reader.IsEmptyElement == false)
                {
                    reader.Read();

                    while (reader.NodeType != XmlNodeType.EndElement || 
                        reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element) 
                        {
                            // Unrecognised elements are not skipped as a whole: the loop's Read
                            // steps into their content, and any nested elements are checked as
                            // well.
                            if (lNames.IndexOf(reader.Name) >= 0)
                            {
                                MethodName lMethodName = (MethodName) Enum.Parse(typeof(MethodName), reader.Name);
                                // A second child with the same method name makes Dictionary.Add
                                // throw, and that surfaces as an OgcConnectorException.
                                lHttp.Methods.Add(
                                    lMethodName, Method.ReadFrom(reader, lMethodName));
                            }
                        }

                        reader.Read();
                    }
                }

                return lHttp;
            }
            catch (Exception lException)
            {
                // OgcConnectorExceptions from nested readers are rethrown as they are; any other
                // exception is wrapped with a message naming this element.
                if (lException is OgcConnectorException)
                {
                    throw lException;
                }
                else
                {
                    throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), lException);
                }
            }
        }

        #endregion

        #region Class Constructors

        public Http()
        {
        }

        #endregion
    }
}
