/*
 * Parses a ContactPersonPrimary element into its ContactPerson and ContactOrganization text
 * values. Reading runs forward from the element's start tag and leaves the reader on the matching
 * end tag, or on the start tag if the element is empty, so ContactInformation's loop can continue
 * with its next Read.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class ContactPersonPrimary
    {
        #region Members

        public const string XmlName = "ContactPersonPrimary";

        public string ContactPerson = null;
        public string ContactOrganization = null;

        #endregion
        #region Methods

        public static ContactPersonPrimary ReadFrom(OgcXmlReader reader)
        {
            try {
                var obj = new ContactPersonPrimary();

                if (!reader.IsEmptyElement) {
                    reader.Read();
                    // A repeated ContactPerson or ContactOrganization element overwrites the
                    // earlier value, and any other child element is ignored.
                    while (((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != XmlName))) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            switch (reader.Name) {
                                case "ContactPerson":
                                    obj.ContactPerson = reader.ReadString();
                                    break;
                                case "ContactOrganization":
                                    obj.ContactOrganization = reader.ReadString();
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
                // Errors that are not already an OgcConnectorException are wrapped, with the
                // element name in the message.
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion

    }
}
