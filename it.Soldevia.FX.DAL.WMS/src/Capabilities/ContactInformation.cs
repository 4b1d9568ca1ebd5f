/*
 * Parses a ContactInformation element from an OgcXmlReader into an object whose string fields hold
 * the text of its known child elements. The nested ContactPersonPrimary and ContactAddress
 * elements are handed to their own ReadFrom methods. The reader must sit on the element's start
 * tag, and parsing walks forward node by node until that element's end tag. A nested reader that
 * stops on its own end tag lets the outer loop resume correctly, and any failure surfaces as an
 * OgcConnectorException.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    public class ContactInformation
    {
        #region Members

        public const string XmlName = "ContactInformation";

        /// <summary>
        /// Each of these fields stays null when its element is absent from the input.
        /// </summary>
        public string ContactPosition = null;
        public string ContactVoiceTelephone = null;
        public string ContactFacsimileTelephone = null;
        public string ContactElectronicMailAddress = null;
        public ContactPersonPrimary ContactPersonPrimary = null;
        public ContactAddress ContactAddress = null;

        #endregion
        #region Methods

        public static ContactInformation ReadFrom(OgcXmlReader reader)
        {
            try {
                var obj = new ContactInformation();

                if (!reader.IsEmptyElement) {
                    reader.Read();
                    // Stops only at an end tag named ContactInformation; unknown elements are not
                    // skipped whole, so the loop walks through their content node by node.
                    while (((reader.NodeType != XmlNodeType.EndElement) || (reader.Name != XmlName))) {
                        if (reader.NodeType == XmlNodeType.Element) {
                            switch (reader.Name) {
                                case "ContactPosition":
                                    obj.ContactPosition = reader.ReadString();
                                    break;
                                case "ContactVoiceTelephone":
                                    obj.ContactVoiceTelephone = reader.ReadString();
                                    break;
                                case "ContactFacsimileTelephone":
                                    obj.ContactFacsimileTelephone = reader.ReadString();
                                    break;
                                case "ContactElectronicMailAddress":
                                    obj.ContactElectronicMailAddress = reader.ReadString();
                                    break;
                                case "ContactPersonPrimary":
                                    obj.ContactPersonPrimary = ContactPersonPrimary.ReadFrom(reader);
                                    break;
                                case "ContactAddress":
                                    obj.ContactAddress = ContactAddress.ReadFrom(reader);
                                    break;
                                default:
                                    break;
                            }
                        }
                        // Advances to the next node; after a nested ReadFrom that stops on the
                        // child's end tag, this moves past that tag.
                        reader.Read();
                    }
                }
                
                return obj;
            } catch (Exception e) {
                if (e is OgcConnectorException)
                    throw e;
                // Other errors are wrapped, so an XML error becomes an OgcConnectorException with
                // the message "Could not read ContactInformation element." and the original as its
                // inner exception.
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion

    }
}
