/*
 * Draws each element with the child renderer chosen by the text form of its class value, keeping
 * one child renderer per value. Draw, SetupRenderer, Dispose and GetInverted are passed on to the
 * children, and Clone builds a copy with cloned children. The dictionary and the field name are
 * what it stores when serialized.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.Serialization;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Renderer per classi: ogni valore del campo ClassField ha il proprio renderer. Gli elementi
	/// il cui valore non ha un renderer non sono disegnati.
	/// </summary>
	[Serializable]
	public sealed class ClassRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		/// <summary>
		/// Keys are class values turned to text by Convert.ToString, so the integer 3 and the
		/// string "3" share one entry.
		/// </summary>
		private Dictionary<string, IRenderer> rendList;
		private string classfield;

		public ClassRenderer()
		{
			rendList = new Dictionary<string, IRenderer>();
		}

		public ClassRenderer(SerializationInfo info, StreamingContext context)
		{
			try
			{
				rendList = (Dictionary<string, IRenderer>)info.GetValue("rendlist", typeof(Dictionary<string, IRenderer>));
				classfield = info.GetString("classfield");
			}
			catch (Exception e)
			{
				// Any missing or mistyped entry in the saved data is reported as one exception,
				// with the original error kept as the inner exception.
				throw new Exception("Saved info not valid for this type of class!", e);
			}
		}

		public string ClassField
		{
			get { return classfield; }
			set { classfield = value; }
		}

		/// <summary>
		/// Associa un renderer al valore di classe (confrontato come testo)
		/// </summary>
		public void Add(IRenderer renderer, object classValue)
		{
			// The indexer replaces an existing renderer for the same key instead of throwing; a
			// null class value becomes the empty string.
			rendList[Convert.ToString(classValue)] = renderer;
		}

		public void Draw(Graphics g, RendererElement item)
		{
			IRenderer r;
			// Elements whose value has no entry are skipped without drawing anything.
			if (rendList.TryGetValue(Convert.ToString(item.ClassValue), out r))
				r.Draw(g, item);
		}

		public void Preview(Graphics g, Rectangle clipRectangle)
		{
			// Anteprima del primo renderer della classificazione
			foreach (IRenderer r in rendList.Values)
			{
				r.Preview(g, clipRectangle);
				break;
			}
		}

		public void SetupRenderer()
		{
			foreach (IRenderer r in rendList.Values)
				r.SetupRenderer();
		}

		public RendererType Type
		{
			get { return RendererType.ClassRenderer; }
		}

		public IRenderer GetInverted()
		{
			ClassRenderer rend = new ClassRenderer();
			rend.classfield = classfield;
			foreach (KeyValuePair<string, IRenderer> pair in rendList)
				rend.rendList.Add(pair.Key, pair.Value.GetInverted());
			return rend;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("rendlist", rendList, typeof(Dictionary<string, IRenderer>));
			info.AddValue("classfield", classfield);
		}

		public object Clone()
		{
			ClassRenderer rend = new ClassRenderer();
			rend.classfield = classfield;
			foreach (KeyValuePair<string, IRenderer> pair in rendList)
				rend.rendList.Add(pair.Key, (IRenderer)pair.Value.Clone());
			return rend;
		}

		public void Dispose()
		{
			foreach (IRenderer r in rendList.Values)
				r.Dispose();
		}
	}
}
