/*
 * Reads a WMS Capability element into a Capability object and hands its Request, Layer and
 * UserDefinedSymbolization children to their own ReadFrom methods, each of which consumes its
 * child up to that child's end tag. The reader must start on the Capability start tag. On return
 * it is on the matching end tag, or still on the element if that is empty, and the caller's next
 * Read moves past it.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// The Capability section: the operations the server offers and its root layer.
    /// </summary>
    public class Capability
    {
        #region Members

        public const string XmlName = "Capability";

        public Request Request = null;
        public Layer Layer = null;
        public UserDefinedSymbolization UserDefinedSymbolization = null;

        #endregion
        #region Methods

        public static Capability ReadFrom(OgcXmlReader reader)
        {
            try
            {
                Capability obj = new Capability();

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    // Stops only at the closing Capability tag. Child readers end on their own end
                    // tags, and the Read below steps past them. Nodes at any depth below unhandled
                    // children are visited here too, so an element with a handled name found there
                    // is read.
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Request":
                                    obj.Request = Request.ReadFrom(reader);
                                    break;
                                case "Layer":
                                    obj.Layer = Layer.ReadFrom(reader, null);
                                    break;
                                case "UserDefinedSymbolization":
                                    obj.UserDefinedSymbolization = UserDefinedSymbolization.ReadFrom(reader);
                                    break;
                            }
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
                throw new OgcConnectorException(string.Format("Could not read {0} element.", XmlName), e);
            }
        }

        #endregion
    }
}
