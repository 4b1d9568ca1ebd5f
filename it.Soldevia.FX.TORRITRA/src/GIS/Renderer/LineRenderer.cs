/*
 * Draws an element's screen points as one or more polylines using a pen built from colour, width,
 * dash style, caps and antialiasing. SetupRenderer creates the pen that Draw uses and Dispose
 * frees it, so SetupRenderer must run before drawing. Preview uses a temporary pen of its own.
 * Settings are saved and restored by name through ISerializable.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Renderer semplice per linee: disegna ogni parte dell'elemento come una spezzata
	/// </summary>
	[Serializable]
	public class LineRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		public string Name = "Linea";

		protected Color lineColor;
		protected int lineWidth;
		protected DashStyle lineStyle;
		protected LineCap startCap;
		protected LineCap endCap;
		protected bool antialias;

		/// <summary>
		/// Pen for Draw, created by SetupRenderer and kept until Dispose; settings changed
		/// afterwards are not applied until it is created again.
		/// </summary>
		protected Pen _pen;

		#region Constructors
		public LineRenderer()
		{
			lineColor = Color.Black;
			lineWidth = 1;
			lineStyle = DashStyle.Solid;
			startCap = LineCap.Flat;
			endCap = LineCap.Flat;
			antialias = true;
		}

		/// <summary>
		/// Costruttore di deserializzazione: i valori mancanti restano quelli di default
		/// </summary>
		public LineRenderer(SerializationInfo info, StreamingContext context) : this()
		{
			// A read failure stops there: values read before it are kept and the rest remain the
			// defaults set by this().
			try
			{
				lineColor = (Color)info.GetValue("linecolor", typeof(Color));
				lineWidth = info.GetInt32("linewidth");
				lineStyle = (DashStyle)info.GetValue("linestyle", typeof(DashStyle));
				startCap = (LineCap)info.GetValue("startcap", typeof(LineCap));
				endCap = (LineCap)info.GetValue("endcap", typeof(LineCap));
				antialias = info.GetBoolean("antialias");
			}
			catch
			{}
		}
		#endregion

		#region Properties
		public Color LineColor
		{
			get { return lineColor; }
			set { lineColor = value; }
		}

		public int LineWidth
		{
			get { return lineWidth; }
			set { lineWidth = value; }
		}

		public DashStyle LineStyle
		{
			get { return lineStyle; }
			set { lineStyle = value; }
		}

		public LineCap StartCap
		{
			get { return startCap; }
			set { startCap = value; }
		}

		public LineCap EndCap
		{
			get { return endCap; }
			set { endCap = value; }
		}

		public bool AntiAlias
		{
			get { return antialias; }
			set { antialias = value; }
		}
		#endregion

		/// <summary>
		/// PartIndexes contiene l'indice finale (escluso) di ogni parte; senza parti tutti i punti
		/// formano una sola linea. SetupRenderer deve essere chiamato prima.
		/// </summary>
		public virtual void Draw(Graphics g, RendererElement item)
		{
			// A polyline needs at least two points.
			if (item.Points.Count < 2) return;

			g.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;

			// With no part indexes, all points form one line, even when there are several parts.
			if (item.PartIndexes.Count == 0)
			{
				g.DrawLines(_pen, item.Points.ToArray());
				return;
			}
			int startIndex = 0;
			foreach (int endIndex in item.PartIndexes)
			{
				// Example: 6 points with PartIndexes [3, 6] draw points 0..2 and then 3..5; a part
				// of fewer than two points is skipped, and points after the last index are not
				// drawn.
				if (endIndex - startIndex > 1)
					g.DrawLines(_pen, item.Points.GetRange(startIndex, endIndex - startIndex).ToArray());
				startIndex = endIndex;
			}
		}

		public void Preview(Graphics g, Rectangle clipRectangle)
		{
			g.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;
			g.SetClip(clipRectangle);
			int y = clipRectangle.Top + clipRectangle.Height / 2;
			// A pen made for the preview alone, disposed at once, so the preview does not depend
			// on SetupRenderer.
			using (Pen pen = CreatePen())
				g.DrawLine(pen, clipRectangle.Left + 5, y, clipRectangle.Right - 5, y);
		}

		public virtual void SetupRenderer()
		{
			_pen = CreatePen();
		}

		private Pen CreatePen()
		{
			Pen pen = new Pen(lineColor, lineWidth);
			pen.DashStyle = lineStyle;
			pen.StartCap = startCap;
			pen.EndCap = endCap;
			// Round joins keep thick polylines free of spikes at sharp angles.
			pen.LineJoin = LineJoin.Round;
			return pen;
		}

		public virtual RendererType Type
		{
			get { return RendererType.LineRenderer; }
		}

		public IRenderer GetInverted()
		{
			LineRenderer rend = (LineRenderer)Clone();
			// The clone gets the inverted colour; its pen is not created until SetupRenderer is
			// called on it.
			rend.lineColor = Utilities.InvertColor(lineColor);
			return rend;
		}

		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("linecolor", lineColor);
			info.AddValue("linewidth", lineWidth);
			info.AddValue("linestyle", lineStyle);
			info.AddValue("startcap", startCap);
			info.AddValue("endcap", endCap);
			info.AddValue("antialias", antialias);
		}

		public object Clone()
		{
			return new LineRenderer()
			{
				lineColor = this.lineColor,
				lineWidth = this.lineWidth,
				lineStyle = this.lineStyle,
				startCap = this.startCap,
				endCap = this.endCap,
				antialias = this.antialias
			};
		}

		public virtual void Dispose()
		{
			if (_pen != null)
				_pen.Dispose();
		}
	}
}
