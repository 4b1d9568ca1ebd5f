/*
 * Collects the text of each Keyword child of a KeywordList element into a string list, in document
 * order and keeping duplicates.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class KeywordList : List<string>
    {
        #region Members

        public const string XmlName = "KeywordList";

        #endregion
        #region Methods

        public static KeywordList ReadFrom(OgcXmlReader reader)
        {
            try {
                var obj = new KeywordList();

                // An empty <KeywordList/> returns an empty list without moving the reader.
                if (!reader.IsEmptyElement) {
                    reader.Read();
                    while (((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != XmlName))) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            switch (reader.Name) {
                                case "Keyword":
                                    // For example, two Keyword elements containing roads and
                                    // rivers give the list [roads, rivers]; other child elements
                                    // are ignored.
                                    obj.Add(reader.ReadString());
                                    break;
                                default:
                                    break;
                            }
                        }
                        reader.Read();
                    }
                }
                
                return obj;
            } catch (Exception e) {
                if (e is OgcConnectorException)
                    throw e;
                // Exceptions that are not already an OgcConnectorException are wrapped, with the
                // element name in the message.
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion
    }
}
