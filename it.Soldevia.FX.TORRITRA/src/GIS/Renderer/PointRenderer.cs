/*
 * Draws point features as a configurable symbol, with border and fill colours, size in screen
 * pixels, line width, rotation angle and optional antialiasing; PointSymbolRenderer draws the
 * actual shape. Draw uses a pen and brush cached by SetupRenderer, so colour or line width changes
 * reach Draw only after SetupRenderer runs again, and Dispose releases that pair. Preview needs no
 * setup, since it builds and frees its own pen and brush. Serialization, Clone and GetInverted all
 * carry the same seven settings: both colours, size, antialias, symbol, line width and angle.
 */
using System;
using System.Runtime.Serialization;
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Renderer semplice per punti
	/// </summary>
	[Serializable]
	public class PointRenderer : IRenderer, ISerializable, ICloneable, IDisposable
	{
		protected Color borderColor; // colore del bordo
		protected Color fillColor; // colore di riempimento
		protected int size; // grandezza del simbolo
		protected bool antialias; // antialias!
		protected PointSymbol symbol; // simbolo
		protected string fieldangle;
		protected double angle;		
		protected int lineWidth = 1;

		/// <summary>
		/// Snapshot of the colours and line width taken by SetupRenderer and used by Draw; null
		/// until SetupRenderer runs.
		/// </summary>
		protected Pen _pen;
        protected SolidBrush _brush;
        public string Name = "Punto";
        #region Constructors

		/// <summary>
		/// Il costruttore di base
		/// </summary>
		public PointRenderer()
		{
			size = 8;
			borderColor = Color.Black;
			fillColor = Color.Khaki;
			lineWidth = 1;
			symbol = PointSymbol.Cerchio;
			angle = 0;
			fieldangle = string.Empty;
			antialias = true;
		}

		/// <summary>
		/// Il costruttore utilizzato per ricostruire gli oggetti serializzati
		/// </summary>
		/// <param name="info">Le informazioni di serializzazione</param>
		/// <param name="context">Il contesto della serializzazione</param>
		public PointRenderer(SerializationInfo info, StreamingContext context) : this()
		{
			// Fields are read in order and the empty catch stops at the first missing or
			// mismatched key, so earlier values are restored and later ones keep the defaults from
			// this(); e.g. without "linewidth", colours, size, antialias and symbol are restored
			// but lineWidth stays 1 and angle 0.
			try
			{
				borderColor = (Color)info.GetValue("bordercolor", typeof(Color));
				fillColor = (Color)info.GetValue("fillcolor", typeof(Color));
				size = info.GetInt32("size");
				antialias = info.GetBoolean("antialias");
				symbol = (PointSymbol)info.GetValue("symbol", typeof(PointSymbol));
				lineWidth = info.GetInt32("linewidth");
				angle = info.GetDouble("angle");
			}
			catch
			{}
		}
        #endregion
        #region Properties

		/// <summary>
		/// Il colore del bordo del simbolo
		/// </summary>
		public System.Drawing.Color BorderColor
		{
			get{return borderColor;}
			set{borderColor = value;}
		}

		/// <summary>
		/// Il colore di riempimento del simbolo
		/// </summary>
		public Color FillColor
		{
			get{return fillColor;}
			set{fillColor = value;}
		}

		/// <summary>
		/// La grandezza del simbolo, e' espressa in pixel a schermo
		/// </summary>
		public int Size
		{
			get{return size;}
			set{size = value;}
		}

		/// <summary>
		/// Utilizzare antialias?
		/// </summary>
		public bool AntiAlias
		{
			get{return antialias;}
			set{antialias = value;}
		}

		/// <summary>
		/// Il simbolo utilizzato per disegnare il punto
		/// </summary>
		public PointSymbol Symbol
		{
			get{return symbol;}
			set{symbol = value;}
		}		

		public double Angle
		{
			get{return angle;}
			set {angle = value;}
		}

		public string FieldAngle
		{
			get {return fieldangle;}
			set {fieldangle = value;}
		}

		public int LineWidth
		{
			get{return lineWidth;}
			set {lineWidth = value;}
		}
        #endregion
        #region Public Methods

		/// <summary>
		/// Disegna il simbolo sulla superficie contenuta in Graphics
		/// </summary>
		/// <param name="g">L'oggetto <see cref="System.Drawing.Graphics"/> sul quale disegnare</param>
		public virtual void Draw(Graphics g, RendererElement item)
		{
			// An empty item returns before the Graphics smoothing mode is touched.
			if (item.Points.Count == 0) return;
			
			// The smoothing mode is left set on the caller's Graphics afterwards.
			g.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;

			foreach (Point p in item.Points)
			{
				// Every point shares the same size and fixed angle.
				PointSymbolRenderer.Draw(symbol, g, _pen, _brush, p, size, angle);
			}
		}

		public void Preview(Graphics g, Rectangle clipRectangle)
		{
			Pen pen = new Pen(borderColor, lineWidth);
			SolidBrush brush = new SolidBrush(fillColor);

			g.SmoothingMode = antialias ? SmoothingMode.AntiAlias : SmoothingMode.None;
			// The clip stays set on the caller's Graphics after the preview.
			g.SetClip(clipRectangle);

			// Integer division finds the centre: Left 10 and Width 31 give x = 10 + 15 = 25.
			Point p = new Point(clipRectangle.Left + (clipRectangle.Width / 2), clipRectangle.Top + (clipRectangle.Height / 2));
			
			PointSymbolRenderer.Draw(symbol, g, pen, brush, p, size, angle);
			// The temporary pen and brush are freed here because they are not the cached pair.
			pen.Dispose();
			brush.Dispose();
		}	
		#endregion

        public virtual void SetupRenderer()
        {
            // Takes the current border colour, line width and fill colour; later property changes
            // need another call.
            _pen = new Pen(borderColor, lineWidth);
            _brush = new SolidBrush(fillColor);
        }

        public virtual RendererType Type
        {
            get { return RendererType.PointRenderer; }
        }
       
        /// <summary>
        /// Both colours go through Utilities.InvertColor and the other settings are copied; the new
        /// instance has no pen or brush until its own SetupRenderer call.
        /// </summary>
        public IRenderer GetInverted()
        {
            return new PointRenderer()
            {
                borderColor = Utilities.InvertColor(this.borderColor),
                fillColor = Utilities.InvertColor(this.fillColor),
                size = this.size,
                antialias = this.antialias,
                symbol = this.symbol,
                lineWidth = this.lineWidth,
                angle = this.angle
            };
        }

        /// <summary>
        /// These keys must match the ones read by the serialization constructor.
        /// </summary>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {
            info.AddValue("bordercolor", borderColor);
            info.AddValue("fillcolor", fillColor);
            info.AddValue("size", size);
            info.AddValue("antialias", antialias);
            info.AddValue("symbol", symbol);
            info.AddValue("linewidth", lineWidth);
            info.AddValue("angle", angle);
        }

        /// <summary>
        /// Copies the same settings as GetInverted without inverting them; the copy needs
        /// SetupRenderer before Draw.
        /// </summary>
        public object Clone()
        {
            return new PointRenderer()
            {
                borderColor = this.borderColor,
                fillColor = this.fillColor,
                size = this.size,
                antialias = this.antialias,
                symbol = this.symbol,
                lineWidth = this.lineWidth,
                angle = this.angle
            };
        }

        public virtual void Dispose()
        {
            // The checks cover a renderer disposed without ever calling SetupRenderer.
            if (_pen != null)
                _pen.Dispose();
            
            if (_brush != null)
                _brush.Dispose();
        }
    }    
}
