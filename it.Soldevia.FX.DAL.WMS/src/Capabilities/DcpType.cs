/*
 * Reads a DCPType element and keeps the Http child it contains, parsed by Http.ReadFrom. Other
 * children are stepped over until the closing DCPType tag.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// The DCPType of an operation: where its HTTP requests go.
    /// </summary>
    public class DcpType
    {
        #region Members

        public const string XmlName = "DCPType";

        public Http Http = null;

        #endregion
        #region Methods

        public static DcpType ReadFrom(OgcXmlReader reader)
        {
            try
            {
                DcpType obj = new DcpType();

                // An empty DCPType element returns an object whose Http stays null.
                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != XmlName)
                    {
                        // Matches the child by Http.XmlName rather than a literal. If several Http
                        // elements appear, the last one read replaces the earlier ones.
                        if (reader.NodeType == XmlNodeType.Element && reader.Name == Http.XmlName)
                        {
                            obj.Http = Http.ReadFrom(reader);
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
