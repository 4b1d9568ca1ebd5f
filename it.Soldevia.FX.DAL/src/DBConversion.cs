using System;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using it.Soldevia.FX.Geo;

namespace it.Soldevia.FX.DAL
{
    public abstract class DBConversion 
    {
        public DBConversion()
            :base()
        {
        }

        /// <summary>
        /// Picks a converter from the exact target type. byte[] passes through unchanged, enums are
        /// recognised by their BaseType, and any other type gives null.
        /// </summary>
        public virtual object ConvertValue(object value, Type type)
        {
            if (type == typeof(long))
                return ToInt64(value);
            if (type == typeof(int))
                return ToInt32(value);
            if (type == typeof(short))
                return ToInt16(value);
            if (type == typeof(string))
                return ToString(value);
            if (type == typeof(double))
                return ToDouble(value);
            if (type == typeof(float))
                return ToFloat(value);
            if (type == typeof(bool))
                return ToBool(value);
            if (type == typeof(DateTime))
                return ToDateTime(value);
            if (type == typeof(DateTime?))
                return ToDateTimeNull(value);
            if (type == typeof(byte[]))
                return value;
            if (type == typeof(Image))
                return ToImage(value);
            if (type == typeof(Guid))
                return ToGuid(value);
            if (type == typeof(Geometry))
                return ToGeometry(value);
            if (type.BaseType == typeof(Enum))
                return ToEnum(value, type);
            return null;
        }

        public virtual object ConvertValueToDB(object value, Type type)
        {
            // DateTime.MinValue, the default of ToDateTime, stands for "no date" and is stored as
            // DBNull.
            if (type == typeof(DateTime))
            {
                if ((DateTime)value == DateTime.MinValue)
                    return DBNull.Value;
            }
            else if (type == typeof(DateTime?))
            {
                // A null DateTime? is returned as null, not as DBNull.
                DateTime? date = (DateTime?)value;
                if ( date != null && date == DateTime.MinValue )
                    return DBNull.Value;
            }
            else if (type == typeof(Geometry))
            {
                return GeometryToDB((Geometry)value);
            }
            else if (type == typeof(Image))
            {
                return ImageToByte((Image)value);
            }

            return value;
        }

        /// <summary>
        /// The base class has no geometry encoding and returns null; providers override this.
        /// </summary>
        public virtual object GeometryToDB(Geometry geom)
        {
            return null;
        }

        public static byte[] imageToByte(Image value)
        {
            // 8bpp indexed images are saved as GIF to keep the palette. All others become JPEG,
            // which is lossy and drops transparency.
            MemoryStream ms = new MemoryStream();

            //bitmap anche se ha 8 bpp non è un gif ( in pixelFormat il valore resta
            //               stabile come se fosse 32 bpp )
            //quensta è una ano value per correggere il problema..
            if (value.PixelFormat == PixelFormat.Format8bppIndexed)
                value.Save(ms, ImageFormat.Gif);
            else
                value.Save(ms, ImageFormat.Jpeg);

            byte[] data = ms.ToArray();

            return data;
        }

        public virtual byte[] ImageToByte(Image value)
        {
            MemoryStream ms = new MemoryStream();

            //bitmap anche se ha 8 bpp non è un gif ( in pixelFormat il valore resta
            //               stabile come se fosse 32 bpp )
            //quensta è una ano value per correggere il problema..
            if (value.PixelFormat == PixelFormat.Format8bppIndexed)
                value.Save(ms, ImageFormat.Gif);
            else
                value.Save(ms, ImageFormat.Jpeg);

            byte[] data = ms.ToArray();
            
            return data;
        }

        public virtual Geometry ToGeometry(object value)
        {
            return ToGeometry(value, null);
        }

        public virtual Geometry ToGeometry(object value, Geometry nullValue)
        {
            return nullValue;
        }

        public virtual RendererElement ToRendererElement(object value, double left, double top, double height, double delta)
        {
            return null;
        }

        public virtual Image ToImage(object value)
        {
            return ToImage(value, null);
        }

        public virtual Image ToImage(object value, Image nullValue)
        {
            try
            {
                // A null value throws in GetType and is caught, so it gives nullValue. A value
                // that is not a byte[] gives null, not nullValue.
                if (value.GetType() != typeof(byte[]))
                    return null;

                //value e' sempre un array di byte 
                //bitmap anche se ha 8 bpp non è un gif ( in pixelFormat il valore resta
                //                                       stabile come se fosse 32 bpp )
                //Nel momento del salvataggio in database viene sempre usato JPG o GIF 

                //per cui in caso di problemi su Format8bppIndexed lesta lettura
                //sarà sempre a puntino.

                byte[] array = (byte[])value;

                MemoryStream ms = new MemoryStream(array, 0, array.Length);
                Image result = Image.FromStream(ms);
                // The stream stays open: the image reads from it for its whole lifetime.
                return result;
            }
            catch
            {
                return nullValue;
            }
        }

        public static Image toImage(object value)
        {
            return toImage(value, null);
        }

        public static Image toImage(object value, Image nullValue)
        {
            try
            {
                if (value.GetType() != typeof(byte[]))
                    return null;

                //value e' sempre un array di byte 
                //bitmap anche se ha 8 bpp non è un gif ( in pixelFormat il valore resta
                //                                       stabile come se fosse 32 bpp )
                //Nel momento del salvataggio in database viene sempre usato JPG o GIF 

                //per cui in caso di problemi su Format8bppIndexed lesta lettura
                //sarà sempre a puntino.

                byte[] array = (byte[])value;

                MemoryStream ms = new MemoryStream(array, 0, array.Length);
                Image result = Image.FromStream(ms);
                // The stream stays open: the image reads from it for its whole lifetime.
                return result;
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Int64 ToInt64(object value, int nullValue)
        {
            try
            {
                return Convert.ToInt64(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Int64 ToInt64(object value)
        {
            // int.MinValue marks a failed conversion such as DBNull or bad text.
            // Convert.ToInt64(null) returns 0, so null yields 0, not the marker.
            return ToInt64(value, int.MinValue);
        }

        public virtual Int32 ToInt32(object value, int nullValue)
        {
            try
            {
                return Convert.ToInt32(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Int32 ToInt32(object value)
        {
            return ToInt32(value, int.MinValue);
        }

        public virtual Int16 ToInt16(object value, short nullValue)
        {
            try
            {
                return Convert.ToInt16(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Int16 ToInt16(object value)
        {
            return ToInt16(value, short.MinValue);
        }

        public virtual Double ToDouble(object value, double nullValue)
        {
            try
            {
                return Convert.ToDouble(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Double ToDouble(object value)
        {
            // NaN marks a failed conversion. A null value yields 0.
            return ToDouble(value, Double.NaN);
        }

        public virtual DateTime ToDateTime(object value, DateTime nullValue)
        {
            // Only null maps to nullValue. DBNull or unparsable text throws.
            if (value == null)
                return nullValue;
            return Convert.ToDateTime(value);
        }

        public virtual DateTime ToDateTime(object value)
        {
            return ToDateTime(value, DateTime.MinValue);
        }

        public virtual DateTime? ToDateTimeNull(object value)
        {
            if (value == null)
                return null;
            // Any non-null value gives a DateTime, never null.
            return ToDateTime(value, DateTime.MinValue);
        }

        public virtual float ToFloat(object value, float nullValue)
        {
            try
            {
                return Convert.ToSingle(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual float ToFloat(object value)
        {
            return ToFloat(value, float.NaN);
        }

        public virtual String ToString(object value, string nullValue)
        {
            string result = ToString(value);
            // nullValue applies only when an override of ToString(object) returns null. The base
            // version throws on null.
            return result == null ? nullValue : result;
        }

        public virtual String ToString(object value)
        {
            return value.ToString();
        }

        public virtual Guid ToGuid(object value, Guid nullValue)
        {
            if (value == null)
                return nullValue;
            try
            {
                // Parsing goes through ToString. Text that is not a valid GUID gives nullValue.
                return new Guid(ToString(value));
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual Guid ToGuid(object value)
        {
            return ToGuid(value, Guid.Empty);
        }

        public virtual bool ToBool(object value, bool nullValue)
        {
            if (value == null)
                return nullValue;
            try
            {
                // Convert.ToBoolean accepts "True" or "False" text, ignoring case, and treats
                // numbers other than zero as true.
                return Convert.ToBoolean(value);
            }
            catch
            {
                return nullValue;
            }
        }

        public virtual bool ToBool(object value)
        {
            return ToBool(value, false);
        }

        public virtual object ToEnum(object value, Type enumType)
        {
            try
            {
                // A failed integer conversion yields int.MinValue, which Enum.ToObject accepts.
                // Bad input therefore becomes that enum value, and Type.Missing appears only when
                // enumType is not an enum.
                return Enum.ToObject(enumType, ToInt32(value));
            }
            catch
            {
                return Type.Missing;
            }
        }
    }
}
