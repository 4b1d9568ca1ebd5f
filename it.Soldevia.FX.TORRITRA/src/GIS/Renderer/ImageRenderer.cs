/*
 * Draws a raster picture, given either as an Image or as encoded image bytes, stretched over the
 * bounding box of the element's screen points. It keeps no settings, so serialization writes
 * nothing, and Clone, GetInverted and Dispose just build a new instance or do nothing.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Runtime.Serialization;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Disegna un'immagine raster (item.Value: bytes dell'immagine o Image) nel rettangolo che
	/// racchiude i punti dell'elemento.
	/// </summary>
	[Serializable]
	public class ImageRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		public string Name = "Immagine";

		public ImageRenderer()
		{
		}

		/// <summary>
		/// Il renderer non ha parametri da ripristinare
		/// </summary>
		public ImageRenderer(SerializationInfo info, StreamingContext context) : this()
		{
		}

		public void Draw(Graphics g, RendererElement item)
		{
			// Two points at least are needed to span a rectangle.
			if (item.Points.Count < 2 || item.Value == null) return;

			Image img = item.Value as Image;
			byte[] bytes = item.Value as byte[];
			if (img == null && bytes != null)
			{
				// The decoded image is copied into a new Bitmap, because an Image made by
				// FromStream needs its stream to stay open; the copy lets both the stream and the
				// temporary image be disposed here.
				using (MemoryStream ms = new MemoryStream(bytes))
				using (Image tmp = Image.FromStream(ms))
					img = new Bitmap(tmp);
			}
			if (img == null) return;

			// Bounding box of the points; for example, points (10,40) and (60,5) give the
			// rectangle x 10, y 5, width 50, height 35.
			int minX = int.MaxValue, minY = int.MaxValue, maxX = int.MinValue, maxY = int.MinValue;
			foreach (Point p in item.Points)
			{
				minX = Math.Min(minX, p.X);
				minY = Math.Min(minY, p.Y);
				maxX = Math.Max(maxX, p.X);
				maxY = Math.Max(maxY, p.Y);
			}
			g.InterpolationMode = InterpolationMode.Bilinear;
			g.DrawImage(img, new Rectangle(minX, minY, maxX - minX, maxY - minY));
			// Only the bitmap decoded here is disposed; an Image passed in through item.Value
			// stays owned by its caller.
			if (bytes != null) img.Dispose();
		}

		public void Preview(Graphics g, Rectangle clipRectangle)
		{
			g.SetClip(clipRectangle);
			// The 5-pixel margin keeps the checkerboard and its frame inside the clip area.
			Rectangle r = Rectangle.Inflate(clipRectangle, -5, -5);
			using (HatchBrush brush = new HatchBrush(HatchStyle.LargeCheckerBoard, Color.Gray, Color.White))
				g.FillRectangle(brush, r);
			g.DrawRectangle(Pens.Black, r);
		}

		public void SetupRenderer()
		{
		}

		public RendererType Type
		{
			get { return RendererType.ImageRenderer; }
		}

		public IRenderer GetInverted()
		{
			return (IRenderer)Clone();
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
		}

		public object Clone()
		{
			return new ImageRenderer();
		}

		public void Dispose()
		{
		}
	}
}
