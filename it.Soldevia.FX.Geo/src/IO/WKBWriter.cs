/*
 * Encodes a geometry as little-endian WKB by recursing through its parts. Write first decides, for
 * the whole geometry, whether a Z ordinate is written. WriteGeometry then emits a byte-order byte,
 * a type code and a body for each part, and all nested calls share the writer field.
 */
using System;
using System.IO;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.IO
{
    /// <summary>
    /// Scrive geometrie in WKB little-endian; con la quota Z usa i codici ISO (+1000)
    /// </summary>
    internal class WKBWriter
    {
        BinaryWriter writer;
        bool hasZ;

        public byte[] Write(Geometry g)
        {
            hasZ = false;
            // One coordinate with a non-NaN Z is enough to give every part a +1000 code and three
            // ordinates per coordinate, with NaN written where Z is missing.
            foreach (Coordinate c in g.Coordinates)
                if (!double.IsNaN(c.Z))
                    hasZ = true;
            using (MemoryStream ms = new MemoryStream())
            using (writer = new BinaryWriter(ms))
            {
                WriteGeometry(g);
                writer.Flush();
                return ms.ToArray();
            }
        }

        void WriteGeometry(Geometry g)
        {
            writer.Write((byte)1);
            // The multi types are tested before falling back to 7, since they also derive from
            // GeometryCollection; a LinearRing is written as a plain line string.
            uint type = g is GeoPoint ? 1u : g is LineString ? 2u : g is Polygon ? 3u : g is MultiPoint ? 4u
                : g is MultiLineString ? 5u : g is MultiPolygon ? 6u : 7u;
            writer.Write(hasZ ? type + 1000 : type);
            // An empty point is written with NaN coordinates.
            if (g is GeoPoint)
                WriteCoordinate(g.Coordinate ?? new Coordinate(double.NaN, double.NaN));
            else if (g is LineString)
                WriteCoordinates(g.Coordinates);
            else if (g is Polygon)
            {
                Polygon p = (Polygon)g;
                writer.Write((uint)(p.InteriorRings.Length + 1));
                WriteCoordinates(p.Shell.Coordinates);
                foreach (LinearRing h in p.InteriorRings)
                    WriteCoordinates(h.Coordinates);
            }
            else
            {
                // Anything not matched above must be a GeometryCollection, or the cast throws.
                GeometryCollection gc = (GeometryCollection)g;
                writer.Write((uint)gc.Geometries.Length);
                foreach (Geometry part in gc.Geometries)
                    WriteGeometry(part);
            }
        }

        void WriteCoordinates(Coordinate[] pts)
        {
            writer.Write((uint)pts.Length);
            foreach (Coordinate c in pts)
                WriteCoordinate(c);
        }

        void WriteCoordinate(Coordinate c)
        {
            writer.Write(c.X);
            writer.Write(c.Y);
            if (hasZ)
                writer.Write(c.Z);
        }
    }
}
