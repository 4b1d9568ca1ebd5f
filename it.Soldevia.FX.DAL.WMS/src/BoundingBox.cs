using System;
using System.Globalization;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS
{
    /// <summary>
    /// A map extent in the order (minX, minY, maxX, maxY), with its SRS. A new box is null until
    /// its limits are set.
    /// </summary>
    public class BoundingBox
    {
        #region declarations
        public double MinX = double.NaN;
        public double MinY = double.NaN;
        public double MaxX = double.NaN;
        public double MaxY = double.NaN;
        /// <summary>
        /// "EPSG:4326", or "CRS=EPSG:4326" when read from a WMS 1.3.0 CRS attribute.
        /// </summary>
        public string SRS = null;
        #endregion

        #region Constructor functions
        public BoundingBox()
        {
        }

        public BoundingBox(BoundingBox bbox)
            : this(bbox.MinX, bbox.MinY, bbox.MaxX, bbox.MaxY, bbox.SRS)
        {
        }

        public BoundingBox(double minX, double minY, double maxX, double maxY, string srs)
        {
            MinX = minX;
            MinY = minY;
            MaxX = maxX;
            MaxY = maxY;
            SRS = srs;
        }
        #endregion

        #region Public Properties
        public bool IsNull
        {
            get { return double.IsNaN(MinX) || double.IsNaN(MinY) || double.IsNaN(MaxX) || double.IsNaN(MaxY); }
        }

        public double Width
        {
            get { return MaxX - MinX; }
        }

        public double Height
        {
            get { return MaxY - MinY; }
        }
        #endregion

        /// <summary>
        /// Grows the shorter side about the centre so that Width / Height equals aspect.
        /// </summary>
        public void Reaspect(double aspect)
        {
            if (IsNull || aspect <= 0 || Height <= 0)
                return;
            if (Width / Height < aspect)
            {
                double half = Height * aspect / 2;
                double cx = (MinX + MaxX) / 2;
                MinX = cx - half;
                MaxX = cx + half;
            }
            else
            {
                double half = Width / aspect / 2;
                double cy = (MinY + MaxY) / 2;
                MinY = cy - half;
                MaxY = cy + half;
            }
        }

        /// <summary>
        /// "minx,miny,maxx,maxy" with a dot as decimal separator, as the BBOX parameter wants.
        /// </summary>
        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "{0:R},{1:R},{2:R},{3:R}", MinX, MinY, MaxX, MaxY);
        }

        #region Xml parser
        /// <summary>
        /// Fills target from the attributes of the element the reader is on (minx, miny, maxx, maxy,
        /// SRS or CRS) and leaves the reader on the element's end.
        /// </summary>
        public static BoundingBox ReadFrom(OgcXmlReader reader, BoundingBox target, string xmlName)
        {
            try
            {
                if (reader.HasAttributes)
                {
                    while (reader.MoveToNextAttribute())
                    {
                        string txt = reader.ReadContentAsString();
                        switch (reader.Name)
                        {
                            case "minx": target.MinX = double.Parse(txt, CultureInfo.InvariantCulture); break;
                            case "miny": target.MinY = double.Parse(txt, CultureInfo.InvariantCulture); break;
                            case "maxx": target.MaxX = double.Parse(txt, CultureInfo.InvariantCulture); break;
                            case "maxy": target.MaxY = double.Parse(txt, CultureInfo.InvariantCulture); break;
                            case "SRS": target.SRS = txt; break;
                            case "CRS": target.SRS = "CRS=" + txt; break;
                        }
                    }
                    reader.MoveToElement();
                }

                if (!reader.IsEmptyElement)
                {
                    reader.Read();
                    while (!(reader.NodeType == XmlNodeType.EndElement && reader.Name == xmlName))
                    {
                        reader.Read();
                    }
                }

                return target;
            }
            catch (Exception ex)
            {
                throw new OgcConnectorException(String.Format("Could not read {0} element.", xmlName), ex);
            }
        }
        #endregion
    }
}
