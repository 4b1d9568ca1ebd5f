/*
 * Reads one HTTP method element of an operation, such as Get or Post. It keeps the method the
 * element stands for and the address of its OnlineResource child.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// An HTTP method (Get or Post) of an operation, with the address to send it to.
    /// </summary>
    public class Method
    {
        #region Members

        public MethodName MethodName;
        public string OnlineResource = null;

        #endregion
        #region Methods

        public static Method ReadFrom(OgcXmlReader reader, MethodName methodName)
        {
            // The element name comes from the enum value's name, so a MethodName of Post makes the
            // loop stop at the closing Post tag. The enum names must therefore match the XML
            // element names.
            string xmlName = methodName.ToString();
            try
            {
                Method obj = new Method();
                obj.MethodName = methodName;

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != xmlName)
                    {
                        // Only OnlineResource is read, and a later one replaces an earlier one.
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == "OnlineResource")
                        {
                            obj.OnlineResource = reader.ReadOnlineResource();
                        }
                        reader.Read();
                    }
                }

                return obj;
            }
            catch (Exception e)
            {
                if (e is OgcConnectorException)
                    throw e;
                throw new OgcConnectorException(string.Format("Could not read {0} element.", xmlName), e);
            }
        }

        #endregion
    }
}
