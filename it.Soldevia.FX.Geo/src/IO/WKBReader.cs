/*
 * Decodes WKB bytes into geometry objects by moving a cursor through the array. Read resets the
 * cursor, ReadGeometry reads one header and dispatches on the type code, and collection types call
 * back into ReadGeometry for each part. The byte order is read again from every geometry header
 * and governs every number read after it. Because the data, cursor and byte order live in fields,
 * one instance must not run two Read calls at once.
 */
using System;
using System.IO;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.Geo.IO
{
    /// <summary>
    /// Legge geometrie in formato WKB (OGC): entrambi gli ordini di byte, 2D e con Z (ISO o EWKB)
    /// </summary>
    public class WKBReader
    {
        byte[] data;
        int pos;
        bool bigEndian;

        public Geometry Read(byte[] data)
        {
            this.data = data;
            pos = 0;
            return ReadGeometry();
        }

        Geometry ReadGeometry()
        {
            // In WKB a 0 byte means big-endian and a 1 byte little-endian; nested parts carry
            // their own byte and may switch the order.
            bigEndian = ReadByte() == 0;
            uint type = ReadUInt32();
            bool hasZ = (type & 0x80000000) != 0;
            bool hasM = (type & 0x40000000) != 0;
            // An EWKB SRID follows the type when this flag is set; it is read only to move past
            // it.
            if ((type & 0x20000000) != 0)
                ReadUInt32();
            type &= 0x0FFFFFFF;
            // ISO codes add the dimensions as thousands: 1003 is a polygon with Z, 2001 a point
            // with M, and 3002 a line with both.
            if (type >= 1000)
            {
                uint dims = type / 1000;
                hasZ |= dims == 1 || dims == 3;
                hasM |= dims == 2 || dims == 3;
                type %= 1000;
            }
            switch (type)
            {
                case 1:
                    return new GeoPoint(ReadCoordinate(hasZ, hasM));
                case 2:
                    return new LineString(ReadCoordinates(hasZ, hasM));
                case 3:
                    return ReadPolygon(hasZ, hasM);
                case 4:
                    // Each part has its own header, so the Z and M flags found here are not passed
                    // down.
                    return new MultiPoint(ReadParts<GeoPoint>());
                case 5:
                    return new MultiLineString(ReadParts<LineString>());
                case 6:
                    return new MultiPolygon(ReadParts<Polygon>());
                case 7:
                    return new GeometryCollection(ReadParts<Geometry>());
                default:
                    throw new InvalidDataException("Unknown WKB geometry type " + type);
            }
        }

        T[] ReadParts<T>() where T : Geometry
        {
            // A part whose type does not match T makes the cast throw InvalidCastException.
            T[] parts = new T[ReadUInt32()];
            for (int i = 0; i < parts.Length; i++)
                parts[i] = (T)ReadGeometry();
            return parts;
        }

        Polygon ReadPolygon(bool hasZ, bool hasM)
        {
            int count = (int)ReadUInt32();
            // A polygon with no rings becomes one with an empty shell, since Polygon needs a
            // shell.
            if (count == 0)
                return new Polygon(new LinearRing(new Coordinate[0]));
            LinearRing shell = new LinearRing(ReadCoordinates(hasZ, hasM));
            LinearRing[] holes = new LinearRing[count - 1];
            for (int i = 0; i < holes.Length; i++)
                holes[i] = new LinearRing(ReadCoordinates(hasZ, hasM));
            return new Polygon(shell, holes);
        }

        Coordinate[] ReadCoordinates(bool hasZ, bool hasM)
        {
            Coordinate[] pts = new Coordinate[ReadUInt32()];
            for (int i = 0; i < pts.Length; i++)
                pts[i] = ReadCoordinate(hasZ, hasM);
            return pts;
        }

        Coordinate ReadCoordinate(bool hasZ, bool hasM)
        {
            Coordinate c = new Coordinate(ReadDouble(), ReadDouble());
            if (hasZ)
                c.Z = ReadDouble();
            // The M value is read and dropped so the cursor stays aligned with the next
            // coordinate.
            if (hasM)
                ReadDouble();
            return c;
        }

        byte ReadByte()
        {
            return data[pos++];
        }

        byte[] ReadBytes(int n)
        {
            if (pos + n > data.Length)
                throw new EndOfStreamException("WKB data truncated");
            byte[] b = new byte[n];
            Array.Copy(data, pos, b, 0, n);
            pos += n;
            // Bytes are reversed when the data's order differs from the machine's, for example
            // big-endian data read on a little-endian machine.
            if (bigEndian == BitConverter.IsLittleEndian)
                Array.Reverse(b);
            return b;
        }

        uint ReadUInt32()
        {
            return BitConverter.ToUInt32(ReadBytes(4), 0);
        }

        double ReadDouble()
        {
            return BitConverter.ToDouble(ReadBytes(8), 0);
        }
    }
}
