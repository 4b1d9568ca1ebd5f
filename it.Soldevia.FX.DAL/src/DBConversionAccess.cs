using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo.IO;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Conversions for file databases, where geometries are stored as WKB blobs.
    /// </summary>
    public class DBConversionAccess : DBConversion
    {
        public override object GeometryToDB(Geometry geom)
        {
            return geom == null ? null : geom.ToBinary();
        }

        public override Geometry ToGeometry(object value, Geometry nullValue)
        {
            byte[] wkb = value as byte[];
            return wkb == null ? nullValue : new WKBReader().Read(wkb);
        }
    }
}
