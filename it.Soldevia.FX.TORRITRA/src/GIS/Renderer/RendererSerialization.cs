using System;
using System.Drawing;
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.IO;
namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	public sealed class RendererSerialization
	{
		public static byte[] Serialize(IRenderer renderer)
		{
			BinaryFormatter formatter = new BinaryFormatter(); 
			MemoryStream ms = new MemoryStream ();

			formatter.Serialize(ms,renderer);

			ms.Close();

			// GetBuffer returns the whole internal buffer, which can be longer than the written
			// data and end in zero bytes.
			return ms.GetBuffer();
		}

		/// <summary>
		/// Only types allowed by RendererBinder can be created while reading; anything else throws
		/// SerializationException.
		/// </summary>
		public static IRenderer Deserialize(byte[] buffer)
		{
			BinaryFormatter formatter = new BinaryFormatter(); 
			formatter.Binder = new RendererBinder();
			MemoryStream ms = new MemoryStream (buffer);

			return (IRenderer)formatter.Deserialize(ms);
		}

		public static string XmlSerialize(IRenderer renderer)
		{
			BinaryFormatter formatter = new BinaryFormatter(); 
			MemoryStream ms = new MemoryStream ();

			formatter.Serialize(ms,renderer);

			ms.Close();

			// Base64 keeps every byte of the written data, so the text can be turned back into the
			// original bytes.
			return Convert.ToBase64String(ms.ToArray());
		}

		public static IRenderer XmlDeserialize(string xml)
		{
			return null;
		}

		private sealed class RendererBinder : SerializationBinder
		{
			public override Type BindToType(string assemblyName, string typeName)
			{
				Type type = Type.GetType(typeName + ", " + assemblyName, true);
				if (!IsAllowed(type))
					throw new SerializationException("Tipo non consentito: " + typeName);
				return type;
			}

			private static bool IsAllowed(Type type)
			{
				if (type.IsArray) return IsAllowed(type.GetElementType());
				// The renderer assembly and the System.Drawing assembly are allowed whole; from
				// mscorlib only primitives, enums, string, decimal, DateTime, arrays of allowed
				// types and generic collections of allowed arguments; generic collections of allowed
				// arguments are also allowed from the assembly holding SortedDictionary.
				if (type.Assembly == typeof(IRenderer).Assembly || type.Assembly == typeof(Color).Assembly) return true;
				if (type.Assembly == typeof(System.Collections.Generic.SortedDictionary<,>).Assembly && type.IsGenericType && type.Namespace == "System.Collections.Generic")
					return Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
				if (type.Assembly != typeof(object).Assembly) return false;
				if (type.IsGenericType && type.Namespace == "System.Collections.Generic")
					return Array.TrueForAll(type.GetGenericArguments(), IsAllowed);
				return type.IsPrimitive || type.IsEnum || type == typeof(string) || type == typeof(decimal) || type == typeof(DateTime);
			}
		}
	}
}
