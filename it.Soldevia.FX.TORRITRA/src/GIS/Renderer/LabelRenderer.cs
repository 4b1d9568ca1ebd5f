/*
 * Draws an element's label text at an anchor point worked out from the element's screen points,
 * with font, colour, offset, alignment and antialiasing as settings. SetupRenderer builds the
 * brush that Draw uses, so it must be called before drawing and Dispose frees that brush. Preview
 * draws a sample text with its own brush and puts back the settings it changes. Settings are saved
 * and restored by name through ISerializable; Clone copies them and GetInverted also inverts the
 * colour.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Drawing.Text;
using System.Runtime.Serialization;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Utils.Text;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Disegna il testo dell'etichetta dell'elemento: sul punto, al centro di un poligono chiuso o
	/// sul vertice di mezzo di una linea, spostato di OffsetX/OffsetY pixel e ruotato dell'angolo
	/// dell'etichetta (gradi, antiorario).
	/// </summary>
	[Serializable]
	public class LabelRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		public string Name = "Etichetta";

		private string labelField;
		private string angleField;
		private Font font;
		private Color foreColor;
		private int offsetX;
		private int offsetY;
		private TextAlign orizzontalAlign;
		private bool antialias;

		/// <summary>
		/// Created by SetupRenderer from foreColor; changing ForeColor later has no effect on Draw
		/// until SetupRenderer runs again.
		/// </summary>
		private SolidBrush _brush;

		public LabelRenderer()
		{
			labelField = string.Empty;
			angleField = string.Empty;
			font = new Font(FontFamily.GenericSansSerif, 9f);
			foreColor = Color.Black;
			orizzontalAlign = TextAlign.Center;
			antialias = true;
		}

		/// <summary>
		/// If a value cannot be read, the ones read before it are kept and the rest stay at the
		/// constructor defaults, without error.
		/// </summary>
		public LabelRenderer(SerializationInfo info, StreamingContext context) : this()
		{
			try
			{
				labelField = info.GetString("labelfield");
				angleField = info.GetString("anglefield");
				font = (Font)info.GetValue("font", typeof(Font));
				foreColor = (Color)info.GetValue("forecolor", typeof(Color));
				offsetX = info.GetInt32("offsetx");
				offsetY = info.GetInt32("offsety");
				// Alignment is stored as an int, so it is read back as an int and cast.
				orizzontalAlign = (TextAlign)info.GetInt32("orizzontalalign");
				antialias = info.GetBoolean("antialias");
			}
			catch
			{}
		}

		#region Properties
		/// <summary>
		/// Campo del livello da cui leggere il testo
		/// </summary>
		public string LabelField
		{
			get { return labelField; }
			set { labelField = value; }
		}

		/// <summary>
		/// Campo del livello da cui leggere l'angolo
		/// </summary>
		public string AngleField
		{
			get { return angleField; }
			set { angleField = value; }
		}

		public Font Font
		{
			get { return font; }
			set { font = value; }
		}

		public Color ForeColor
		{
			get { return foreColor; }
			set { foreColor = value; }
		}

		public int OffsetX
		{
			get { return offsetX; }
			set { offsetX = value; }
		}

		public int OffsetY
		{
			get { return offsetY; }
			set { offsetY = value; }
		}

		/// <summary>
		/// Left: il testo inizia sul punto; Right: finisce sul punto; Center: è centrato sul punto
		/// </summary>
		public TextAlign OrizzontalAlign
		{
			get { return orizzontalAlign; }
			set { orizzontalAlign = value; }
		}

		public bool AntiAlias
		{
			get { return antialias; }
			set { antialias = value; }
		}
		#endregion

		public void Draw(Graphics g, RendererElement item)
		{
			if (item.Label == null || string.IsNullOrEmpty(item.Label.Text)) return;
			if (item.Points.Count == 0) return;

			Point p;
			// Anchor choice: a single point is used as is; more than three points with the last
			// equal to the first are taken as a closed ring and use its centroid; otherwise the
			// vertex at index Count/2 is used, so 5 points give index 2 and 4 points give index 2.
			if (item.Points.Count == 1)
				p = item.Points[0];
			else if (item.Points.Count > 3 && item.Points[0] == item.Points[item.Points.Count - 1])
				p = Utilities.Compute2DPolygonCentroid(item.Points);
			else
				p = item.Points[item.Points.Count / 2];

			// The label's own angle and text are used; the LabelField and AngleField settings are
			// not read here.
			DrawText(g, item.Label.Text, p, item.Label.Angle, _brush);
		}

		private void DrawText(Graphics g, string text, Point p, float angle, Brush brush)
		{
			g.TextRenderingHint = antialias ? TextRenderingHint.AntiAlias : TextRenderingHint.SingleBitPerPixel;
			// The transform is saved and restored so that the translation and rotation do not
			// affect later drawing on the same Graphics.
			GraphicsState state = g.Save();
			g.TranslateTransform(p.X + offsetX, p.Y + offsetY);
			// Screen y grows downward, so a positive GDI+ rotation turns clockwise; negating turns
			// the text counterclockwise by the label angle.
			if (angle != 0) g.RotateTransform(-angle);

			SizeF size = g.MeasureString(text, font);
			float x = 0;
			// With the origin at the anchor, a text 40 pixels wide starts at x = -20 for Center,
			// at -40 for Right and at 0 for Left.
			if (orizzontalAlign == TextAlign.Center) x = -size.Width / 2;
			else if (orizzontalAlign == TextAlign.Right) x = -size.Width;
			// Drawing at -Height/2 centres the text vertically on the anchor.
			g.DrawString(text, font, brush, x, -size.Height / 2);
			g.Restore(state);
		}

		public void Preview(Graphics g, Rectangle clipRectangle)
		{
			g.SetClip(clipRectangle);
			Point p = new Point(clipRectangle.Left + clipRectangle.Width / 2, clipRectangle.Top + clipRectangle.Height / 2);
			// The alignment and offsets are set aside so the sample is centred in the preview box,
			// then restored below so the saved settings are unchanged.
			TextAlign align = orizzontalAlign;
			int ox = offsetX, oy = offsetY;
			orizzontalAlign = TextAlign.Center;
			offsetX = offsetY = 0;
			// A brush of its own is used, so the preview works even before SetupRenderer has run.
			using (SolidBrush brush = new SolidBrush(foreColor))
				DrawText(g, "Abc", p, 0, brush);
			orizzontalAlign = align;
			offsetX = ox;
			offsetY = oy;
		}

		public void SetupRenderer()
		{
			_brush = new SolidBrush(foreColor);
		}

		public RendererType Type
		{
			get { return RendererType.LabelRenderer; }
		}

		public IRenderer GetInverted()
		{
			LabelRenderer rend = (LabelRenderer)Clone();
			rend.foreColor = Utilities.InvertColor(foreColor);
			return rend;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("labelfield", labelField);
			info.AddValue("anglefield", angleField);
			info.AddValue("font", font);
			info.AddValue("forecolor", foreColor);
			info.AddValue("offsetx", offsetX);
			info.AddValue("offsety", offsetY);
			// TextAlign sta in un altro assembly: salvato come intero per RendererSerialization
			info.AddValue("orizzontalalign", (int)orizzontalAlign);
			info.AddValue("antialias", antialias);
		}

		public object Clone()
		{
			return new LabelRenderer()
			{
				labelField = this.labelField,
				angleField = this.angleField,
				font = (Font)this.font.Clone(),
				foreColor = this.foreColor,
				offsetX = this.offsetX,
				offsetY = this.offsetY,
				orizzontalAlign = this.orizzontalAlign,
				antialias = this.antialias
			};
		}

		public void Dispose()
		{
			if (_brush != null)
				_brush.Dispose();
		}
	}
}
