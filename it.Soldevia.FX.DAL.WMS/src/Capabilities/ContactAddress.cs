/*
 * Reads a ContactAddress element into plain strings, taking the text of each known child element.
 * Unknown children are stepped over node by node until the closing ContactAddress tag.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// Each field stays null when its element is absent.
    /// </summary>
    public class ContactAddress
    {
        #region Members

        public const string XmlName = "ContactAddress";

        public string AddressType = null;
        public string Address = null;
        public string City = null;
        public string StateOrProvince = null;
        public string PostCode = null;
        public string Country = null;

        #endregion
        #region Methods

        public static ContactAddress ReadFrom(OgcXmlReader reader)
        {
            try
            {
                ContactAddress obj = new ContactAddress();

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                // ReadString on a child start tag returns its text and leaves the
                                // reader on that child's end tag, which the Read below skips. A
                                // repeated child overwrites the earlier value, and an empty child
                                // gives an empty string rather than null.
                                case "AddressType": obj.AddressType = reader.ReadString(); break;
                                case "Address": obj.Address = reader.ReadString(); break;
                                case "City": obj.City = reader.ReadString(); break;
                                case "StateOrProvince": obj.StateOrProvince = reader.ReadString(); break;
                                case "PostCode": obj.PostCode = reader.ReadString(); break;
                                case "Country": obj.Country = reader.ReadString(); break;
                            }
                        }
                        reader.Read();
                    }
                }

                return obj;
            }
            catch (Exception e)
            {
                // Errors already wrapped by a nested reader pass through with their own element
                // name. Any other failure is wrapped as a failure to read ContactAddress.
                if (e is OgcConnectorException)
                    throw e;
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion
    }
}
