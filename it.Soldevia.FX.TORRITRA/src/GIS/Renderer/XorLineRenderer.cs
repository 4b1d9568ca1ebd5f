/*
 * Draws each item as a polyline through one of two back ends chosen at construction. SetupRenderer
 * must run before Draw. In GDI mode it creates an XorGdi pen mapped from LineStyle. In GDI+ mode
 * it adjusts the base pen and builds a texture pen over a bitmap. Each Draw redraws the previous
 * item with the secondary pen, or with XorGdi, then draws the current item and remembers it for
 * the next call. Dispose releases what the selected mode created.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Drawing;
using GDIPenStyles = it.Soldevia.FX.Drawing.PenStyles;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{

	/// <summary>
	/// Summary description for XorLineRenderer.
	/// </summary>
	public sealed class XorLineRenderer: LineRenderer 
	{
		/// <summary>
		/// The last four names equal GDIplus, so they compare equal to it and take the GDI+ branch
		/// in every switch in this class.
		/// </summary>
		public enum DrawMode
		{
			GDI,
			GDIplus,
			// The commands' modes draw through GDI+, which also works where gdi32 is missing (Mono).
			WindowsXor = GDIplus, Rectangle = GDIplus, CopyPen = GDIplus, DM_Grid = GDIplus
		}

		private DrawMode mode;
		private GDIPenStyles gdipenstyle;
		/// <summary>
		/// Created only by SetupRenderer in GDI mode. Draw and Dispose in that mode expect it to
		/// exist.
		/// </summary>
		private XorGdi xGdi	= null;
		/// <summary>
		/// The texture source. If it is still null at setup, a 2×2 white bitmap is created instead.
		/// </summary>
		private Bitmap buffer = null;
		private TextureBrush _tbrush = null;
		private Pen _tpen = null;
		/// <summary>
		/// The item from the previous Draw call. The next call draws it again before drawing its
		/// own item.
		/// </summary>
		private RendererElement oldItem = null;

		//***********************************************************************
		// XorLineRenderer	
		//
		//			ctr
		//
		//***********************************************************************
		public XorLineRenderer(DrawMode mode)
		{
			this.mode = mode;
		}
		//***********************************************************************
		// Buffer
		//
		// Recupero del parametro bitmap da usare come buffer per il disegno
		// se non viene impostato viene creato un buffer di 2x2 pixel che 
		// permette di disegnare il selezionato comunque, però, con linee
		// a tratteggio costante, impostando il buffer le linee risultano
		// sempre dal pattern diverso perchè tutti gli articoli selezionati
		// sfruttano la stessa memoria
		//***********************************************************************
		public Bitmap Buffer
		{
			get 
			{ 
				return buffer;
			}
			set 
			{ 
				buffer = value;
			}

		}
		//***********************************************************************
		// Type -
		//***********************************************************************
		public override RendererType Type
		{
			get 
			{ 
				return RendererType.XorLineRenderer;
			}
		}
		//***********************************************************************
		// Draw
		//***********************************************************************
		public override void Draw(Graphics g,RendererElement item) 
		{
			// Fewer than two points form no segment, and such an item does not replace oldItem.
			if (item.Points.Count < 2) 
				return;

			switch (mode)
			{
				case DrawMode.GDI:
				{
					xGdi.SetupPen(gdipenstyle,LineWidth,LineColor, g);

					if (oldItem != null)
					{
						// Segments join point i to point i+1, so n points give n-1 lines.
						for (int i=0; i<oldItem.Points.Count - 1; i++) 
						{
							xGdi.DrawLine(
								oldItem.Points[i].X,oldItem.Points[i].Y,
								oldItem.Points[i + 1].X,oldItem.Points[i + 1].Y
								);
						}
					}

					for (int i=0; i<item.Points.Count - 1; i++) 
					{
						xGdi.DrawLine(
							item.Points[i].X,item.Points[i].Y,
							item.Points[i + 1].X,item.Points[i + 1].Y
							);
					}
				}
				break;

				case DrawMode.GDIplus:
				{
					try 
					{
						if (oldItem != null)
						{
							// The old polyline is drawn with the texture pen, one pixel wider than
							// LineWidth, plus a 2×2 ellipse centred on its last point. Any
							// failure, for example pens never set up, is ignored by the empty
							// catch.
							g.DrawLines(_tpen,oldItem.Points.ToArray());
							g.FillEllipse(_tbrush, oldItem.Points[oldItem.Points.Count - 1].X - 1, oldItem.Points[oldItem.Points.Count - 1].Y - 1, 2, 2);
						}
						g.DrawLines(_pen,item.Points.ToArray());
					}
					catch
					{
					}
				}
				break;
			}

			// This line is reached even after a swallowed failure, so the current item is always
			// the one the next call draws again.
			oldItem = item;
		}

		//***********************************************************************
		// SetupRenderer -
		//***********************************************************************
		public override void SetupRenderer() 
		{
			switch (mode)
			{
				case DrawMode.GDI:
				{
					xGdi = new XorGdi();
					// PS_DASH is the fallback for any DashStyle not listed below, for example
					// Custom.
					gdipenstyle = GDIPenStyles.PS_DASH;

					switch (LineStyle) 
					{
						case DashStyle.Solid:
						{
							gdipenstyle = GDIPenStyles.PS_SOLID;
						}
						break;

						case DashStyle.Dot:
						{
							gdipenstyle = GDIPenStyles.PS_DOT;
						}
						break;

						case DashStyle.Dash:
						{
							gdipenstyle = GDIPenStyles.PS_DASH;
						}
						break;

						case DashStyle.DashDot:
						{
							gdipenstyle = GDIPenStyles.PS_DASHDOT;
						}
						break;

						case DashStyle.DashDotDot:
						{
							gdipenstyle = GDIPenStyles.PS_DASHDOTDOT;
						}
						break;
					}
				}
				break;

				case DrawMode.GDIplus:
				{
					base.SetupRenderer();
					_pen.LineJoin = LineJoin.MiterClipped;
					_pen.EndCap = LineCap.Square;
					if (buffer == null)
					{
						// The bitmap is filled white, so the texture pen draws plain white unless
						// the caller supplies a Buffer.
						buffer = new Bitmap(2,2);
						System.Drawing.Graphics g1 = System.Drawing.Graphics.FromImage(buffer);
						g1.FillRectangle(new SolidBrush(Color.White), new Rectangle(0,0,2,2));
					}
					try
					{
						// If this throws, _tbrush or _tpen stays null, and Draw's old-item step
						// then fails inside its own empty catch.
						_tbrush = new TextureBrush(buffer);
						_tpen = new Pen(((TextureBrush)_tbrush), LineWidth + 1);
					}
					catch 
					{
					}
				}
				break;
			}
		}

		//***********************************************************************
		// Dispose -
		//***********************************************************************
		public override void Dispose() 
		{
			// Follows the same mode as SetupRenderer. In GDI+ mode, dropping the buffer reference
			// means a later SetupRenderer builds a fresh 2×2 bitmap, even if a Buffer had been
			// supplied.
			switch (mode)
			{
				case DrawMode.GDI:
				{
					xGdi.Dispose();
					xGdi = null;
				}
				break;

				case DrawMode.GDIplus:
				{
					try
					{
						_tpen.Dispose();
						_tbrush.Dispose();
						buffer = null;
					}
					catch 
					{
					}
				}
				break;
			}
		}
	}
}
