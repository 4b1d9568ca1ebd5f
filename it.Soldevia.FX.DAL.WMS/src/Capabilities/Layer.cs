/*
 * Builds the layer tree of a capabilities document recursively: each Layer element becomes a
 * Layer, and nested Layer elements are read by calling ReadFrom again with the current layer as
 * parent. Text children fill the scalar fields, and bounding boxes and styles go to their own
 * readers. After the element is consumed, the parent's SRS codes are merged in. The reader must
 * start on the Layer start tag and ends on its matching end tag.
 */
using System;
using System.Collections.Generic;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
    /// <summary>
    /// A layer of the capabilities tree. SRS holds the layer's own systems followed by those it
    /// inherits from its parent; a WMS 1.3.0 CRS is kept as "CRS=code".
    /// </summary>
    public class Layer
    {
        #region Members

        public const string XmlName = "Layer";

        public string Name = null;
        public string Title = null;
        public string Abstract = null;
        public List<string> SRS = new List<string>();
        public LatLonBoundingBox LatLonBoundingBox = null;
        public List<BoundingBox> BoundingBoxes = new List<BoundingBox>();
        public List<Style> Styles = new List<Style>();
        public List<Layer> Layers = new List<Layer>();

        #endregion
        #region Methods

        public static Layer ReadFrom(OgcXmlReader reader, Layer parent)
        {
            try
            {
                Layer obj = new Layer();

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    // A nested layer's end tag never stops this loop, because the recursive call
                    // consumes it before the Read below moves past it.
                    while (reader.NodeType != XmlNodeType.EndElement || reader.Name != XmlName)
                    {
                        if (reader.NodeType == XmlNodeType.Element)
                        {
                            switch (reader.Name)
                            {
                                case "Name":
                                    obj.Name = reader.ReadString();
                                    break;
                                case "Title":
                                    obj.Title = reader.ReadString();
                                    break;
                                case "Abstract":
                                    obj.Abstract = reader.ReadString();
                                    break;
                                // Splits on blanks, tabs and line breaks and drops empty pieces,
                                // so "EPSG:4326  EPSG:3857" adds two entries.
                                case "SRS":
                                    // WMS 1.0 lists several codes in one element.
                                    foreach (string srs in reader.ReadString().Split(new char[] { ' ', '\t', '\r', '\n' }, StringSplitOptions.RemoveEmptyEntries))
                                        obj.SRS.Add(srs);
                                    break;
                                case "CRS":
                                    // Trimmed and prefixed, so " EPSG:4326 " is stored as
                                    // "CRS=EPSG:4326", the same form BoundingBox uses for a CRS
                                    // attribute.
                                    obj.SRS.Add("CRS=" + reader.ReadString().Trim());
                                    break;
                                case "LatLonBoundingBox":
                                    obj.LatLonBoundingBox = LatLonBoundingBox.ReadFrom(reader);
                                    break;
                                case "BoundingBox":
                                    // Each box gets a fresh target, and the element name is passed
                                    // so the box reader can find its end tag.
                                    obj.BoundingBoxes.Add(BoundingBox.ReadFrom(reader, new BoundingBox(), "BoundingBox"));
                                    break;
                                case "Style":
                                    obj.Styles.Add(Style.ReadFrom(reader));
                                    break;
                                case "Layer":
                                    obj.Layers.Add(Layer.ReadFrom(reader, obj));
                                    break;
                            }
                        }
                        reader.Read();
                    }
                }

                // Runs after the loop, so the layer's own codes come first and inherited ones
                // follow. A parent code already present is skipped: own [EPSG:4326] with parent
                // [EPSG:4326, EPSG:3857] gives [EPSG:4326, EPSG:3857].
                if (parent != null)
                {
                    foreach (string srs in parent.SRS)
                    {
                        if (!obj.SRS.Contains(srs))
                            obj.SRS.Add(srs);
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
