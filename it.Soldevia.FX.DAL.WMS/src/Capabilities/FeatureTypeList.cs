/*
 * Builds a list of FeatureType entries from a FeatureTypeList element, parsing each FeatureType
 * child with FeatureType.ReadFrom and appending it in document order. A list-level Operations
 * element is handled by ReadOperations, which collects the names of its child elements into the
 * Operations field. Both loops start on a start tag and end on the matching end tag, so the outer
 * loop's Read resumes right after an Operations block.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class FeatureTypeList : List<FeatureType>
    {
        #region Members

        public const string          XmlName    = "FeatureTypeList";
        /// <summary>
        /// Empty when no Operations element is present; names are kept in document order and
        /// duplicates are not removed.
        /// </summary>
        public       List<string>    Operations = new List<string>();

        #endregion
        #region Methods

        public static FeatureTypeList ReadFrom(OgcXmlReader reader)
        {
            try {
                var obj = new FeatureTypeList();

                if (!reader.IsEmptyElement) {
                    reader.Read();
                    while (((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != XmlName))) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            switch (reader.Name) {
                                case "Operations":
                                    ReadOperations(reader, obj);
                                    break;
                                case "FeatureType":
                                    obj.Add(FeatureType.ReadFrom(reader));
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
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        /// <summary>
        /// Records the name of every element inside Operations, nested ones included, and ignores
        /// text and attributes; for example,
        /// &lt;Operations&gt;&lt;Query/&gt;&lt;Insert/&gt;&lt;/Operations&gt; yields Query then
        /// Insert.
        /// </summary>
        private static void ReadOperations(OgcXmlReader reader, FeatureTypeList featureTypeList)
        {
            try {
                if (!reader.IsEmptyElement) {
                    reader.Read();
                    while (((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != "Operations"))) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            featureTypeList.Operations.Add(reader.Name);
                        }
                        reader.Read();
                    }
                }
            } catch (Exception e) {
                // Every exception here is wrapped, so the calling ReadFrom's type check passes it
                // on unchanged.
                throw new OgcConnectorException("Could not read Operations element.", e);
            }
        }

        #endregion
    }
}
