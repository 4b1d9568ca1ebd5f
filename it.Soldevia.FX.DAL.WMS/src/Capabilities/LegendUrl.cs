/*
 * Reads a LegendURL element. The width and height attributes become integers, and the Format and
 * OnlineResource children are read from the element's content.
 */
using System;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// The LegendURL of a style: the legend image's size, format and address.
    /// </summary>
    public class LegendUrl
    {
        #region Members

        public const string XmlName = "LegendURL";

        public int Width = 0;
        public int Height = 0;
        public string Format = null;
        public string OnlineResource = null;

        #endregion
        #region Methods

        public static LegendUrl ReadFrom(OgcXmlReader reader)
        {
            try
            {
                LegendUrl obj = new LegendUrl();

                // Attributes other than width and height are ignored. A missing one leaves its
                // size at 0, and a value that is not an integer makes int.Parse throw, which is
                // wrapped below as a failure to read LegendURL.
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        switch (reader.Name)
                        {
                            case "width": obj.Width = int.Parse(reader.ReadContentAsString()); break;
                            case "height": obj.Height = int.Parse(reader.ReadContentAsString()); break;
                        }
                    }
                    // Returns from the last attribute to the element itself, so the empty-element
                    // check and the child walk that follow start from the element node.
                    reader.MoveToElement();
                }

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Format":
                                    obj.Format = reader.ReadString();
                                    break;
                                case "OnlineResource":
                                    // Takes the xlink:href of the OnlineResource element, or null
                                    // when it has none.
                                    obj.OnlineResource = reader.ReadOnlineResource();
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
