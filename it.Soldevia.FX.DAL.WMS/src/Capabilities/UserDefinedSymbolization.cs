/*
 * Reads the UserDefinedSymbolization capability flags from the element's attributes only and never
 * reads its child content. The reader is moved back to the element afterwards, so the caller
 * continues from the same position it passed in.
 */
using System;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class UserDefinedSymbolization
    {
        #region Members

        public const string XmlName = "UserDefinedSymbolization";

        /// <summary>
        /// Each flag stays false unless its attribute is present with exactly the value 1.
        /// </summary>
        public bool SupportSld = false;
        public bool UserLayer = false;
        public bool UserStyle = false;
        public bool RemoteWfs = false;

        #endregion
        #region Methods

        public static UserDefinedSymbolization ReadFrom(OgcXmlReader reader)
        {
            try {
                var obj = new UserDefinedSymbolization();
                if (reader.HasAttributes) {
                    // атрибуты имеются
                    while (reader.MoveToNextAttribute()) {
                        string val = reader.ReadContentAsString();
                        // An attribute with an empty value is skipped and leaves its flag at the
                        // default.
                        if (val.Length > 0) {
                            switch (reader.Name) {
                                case "SupportSLD":
                                    // Attribute names match case-sensitively, and only the value 1
                                    // sets true, so SupportSLD="true" and SupportSLD="0" both
                                    // yield false.
                                    obj.SupportSld = (val == "1");
                                    break;
                                case "UserLayer": 
                                    obj.UserLayer = (val == "1");
                                    break;
                                case "UserStyle":
                                    obj.UserStyle = (val == "1");
                                    break;
                                case "RemoteWFS":
                                    obj.RemoteWfs = (val == "1");
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    // возвращаемся к элементу
                    reader.MoveToElement();
                }
                // An element with no attributes returns all four flags false.
                return obj;
            } catch (Exception e) {
                if (e is OgcConnectorException)
                    throw e;
                // Other errors are wrapped, with the element name in the message.
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion

    }
}
