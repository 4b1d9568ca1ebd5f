/*
 * Draws map line features with up to three stacked GDI+ pens: a main pen plus two optional overlay
 * pens. Each pen has its own color and compound-stripe array, and all three share width, dash
 * style, caps, antialiasing and a pixel offset. SetupRenderer must run before Draw, because it
 * builds the pens and the offset matrix that Draw uses for each element. Dispose releases those
 * pens and resets the matrix. Preview draws a sample line with short-lived pens of its own, and
 * all settings travel through ISerializable under lowercase keys.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.Serialization;

using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	[Serializable]
	public class CompoundLineRenderer : IRenderer, ISerializable, System.ICloneable, IDisposable 
	{
		public string Name = "Linea Composta";

		private Color lineColor;

		/// <summary>
		/// Color and on/off switch for the two overlay pens; an overlay pen is only built and drawn
		/// while its switch is true.
		/// </summary>
		private Color lineColor1;
		private Color lineColor2;
		private bool useLine1;
		private bool useLine2;
	
		private DashStyle lineStyle;
		private int lineWidth;

		private LineCap startCap;
		private LineCap endCap;

		private bool antialias;

		private int offset;
		/// <summary>
		/// Translation applied to every path in Draw; it stays identity until SetupRenderer
		/// translates it by offset in both x and y.
		/// </summary>
		private Matrix matrixOffset;

		/// <summary>
		/// Compound arrays are pairs of start/end fractions of the pen width, each pair drawing one
		/// stripe; null leaves the pen solid.
		/// </summary>
		private float[] compoundArray;

		private float[] compoundArray1;
		private float[] compoundArray2;
      

		/// <summary>
		/// Defaults give a black one-pixel main pen with both overlays off, and an offset of 0.
		/// </summary>
		public CompoundLineRenderer()
		{
			lineColor = Color.Black;

			lineColor1 = Color.White;
			lineColor2 = Color.White;

			useLine1 = false;
			useLine2 = false;

			LineWidth = 1;
			
			offset = 0;
			matrixOffset = new Matrix();
			// Only the first overlay gets a default array: one stripe over the first quarter of
			// the width, then a zero-width stripe at the far edge.
			compoundArray1  = new float[] { 0.0f, 0.25f, 1.0f,1.0f }; 
		}
		
		/// <summary>
		/// Keys must match those written by GetObjectData. If any read throws, the empty catch
		/// keeps the values already read and the constructor defaults for the rest.
		/// </summary>
		public CompoundLineRenderer(SerializationInfo info, StreamingContext context) : this()
		{
			try
			{ 
				lineColor = (Color)info.GetValue("linecolor",typeof(Color));
				lineColor1 = (Color)info.GetValue("linecolor1",typeof(Color));
				lineColor2 = (Color)info.GetValue("linecolor2",typeof(Color));

				useLine1 = (bool)info.GetValue("useline1",typeof(bool));
				useLine2 = (bool)info.GetValue("useline2",typeof(bool));

				compoundArray = (float[])info.GetValue("compoundarray",typeof(float[]));
				compoundArray1 = (float[])info.GetValue("compoundarray1",typeof(float[]));
				compoundArray2 = (float[])info.GetValue("compoundarray2",typeof(float[]));

				lineStyle = (DashStyle)info.GetValue("linestyle",typeof(DashStyle));
				lineWidth = info.GetInt32("linewidth");

				startCap = (LineCap)info.GetValue("startcap",typeof(LineCap));
				endCap = (LineCap)info.GetValue("endcap",typeof(LineCap));

				antialias = info.GetBoolean("antialias");

				offset = info.GetInt32("offset");
			}
			catch
			{}
		}
      
		#region CompuondArray
		public float[] CompoundArray
		{
			get { return compoundArray; }
			set { compoundArray = value; }
		}

		public float[] CompoundArray1
		{
			get { return compoundArray1; }
			set { compoundArray1 = value; }
		}

		public float[] CompoundArray2
		{
			get { return compoundArray2; }
			set { compoundArray2 = value; }
		}
		#endregion

		public Color LineColor
		{
			get { return lineColor; }
			set { lineColor = value; }
		}

		public Color LineColor1
		{
			get { return lineColor1; }
			set { lineColor1 = value; }
		}

		public Color LineColor2
		{
			get { return lineColor2; }
			set { lineColor2 = value; }
		}

		public bool UseLine1
		{
			get { return useLine1; }
			set { useLine1 = value; }
		}

		public bool UseLine2
		{
			get { return useLine2; }
			set { useLine2 = value; }
		}

		public DashStyle LineStyle
		{
			get { return lineStyle;	}
			set { lineStyle = value; }
		}

		public int LineWidth 
		{
			get { return lineWidth;	}
			set { lineWidth = value; }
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
		
		public int Offset
		{
			get { return offset; }
			set { offset = value; }
		}

		/// <summary>
		/// Builds one open figure per part from the element's points, shifts it by the offset
		/// matrix, then paints the main pen and each enabled overlay in turn, so the overlays land
		/// on top.
		/// </summary>
		public virtual void Draw(System.Drawing.Graphics g,RendererElement item)
		{
			g.SmoothingMode = (antialias ? SmoothingMode.AntiAlias : SmoothingMode.None); 

			GraphicsPath path = new GraphicsPath();

			int startIndex = 0;

			for(int i = 0; i < item.PartIndexes.Count; i++)
			{
				// PartIndexes holds the end index of each part; e.g. ends {3, 7} add points 0-2
				// then 3-6. Each part starts its own open figure.
				path.StartFigure();
				path.AddLines(item.Points.GetRange(startIndex,item.PartIndexes[i]-startIndex).ToArray());
				startIndex = item.PartIndexes[i];
			}

			// With offset 3, a point at (10, 20) is drawn at (13, 23).
			path.Transform(matrixOffset);
			g.DrawPath(_pen,path);

			// _pen1 and _pen2 exist only if the matching switch was on when SetupRenderer last
			// ran.
			if(useLine1) 
				g.DrawPath(_pen1,path);

			if(useLine2) 
				g.DrawPath(_pen2,path);
			
			path.Dispose();
		}
		 
		/// <summary>
		/// Builds its own pens with the same rules as SetupRenderer and disposes them at the end,
		/// so it needs no prior setup and leaves _pen, _pen1 and _pen2 untouched.
		/// </summary>
		public void Preview(Graphics g,Rectangle clipRectangle)
		{
		
			Pen pen = new Pen(lineColor,lineWidth);
			Pen pen1 = null;
			Pen pen2 = null;

			SetupPen(pen);

			if(compoundArray != null)
			{
				// If the pen rejects the array, the catch leaves it as a plain solid pen.
				try
				{
					pen.CompoundArray = compoundArray;
				}
				catch
				{}
			}
			if(useLine1)
			{
				pen1 = new Pen(lineColor1,lineWidth);
				SetupPen(pen1);
				if(compoundArray1 != null)
				{
					try
					{
						pen1.CompoundArray = compoundArray1;
					}
					catch
					{}
				}
			}
			if(useLine2)
			{
				pen2 = new Pen(lineColor2,lineWidth);
				SetupPen(pen2);
				if(compoundArray2 != null)
				{
					try
					{
						pen2.CompoundArray = compoundArray2;
					}
					catch
					{}
				}
			}

			g.SmoothingMode = (antialias ? SmoothingMode.AntiAlias : SmoothingMode.None); 

			// A horizontal line across the middle of the clip area, inset 5 pixels at each end:
			// for clip (0,0,100,20) the ends are (5,10) and (95,10).
			Point[] points = new Point[2] {new Point(clipRectangle.Left+5,(clipRectangle.Top + clipRectangle.Bottom) /2),
											  new Point(clipRectangle.Right-5,(clipRectangle.Top + clipRectangle.Bottom) /2)};

			Matrix matrixPreview = new Matrix();

			// Shifts the sample the same way Draw shifts features; with offset 3 the ends above
			// become (8,13) and (98,13).
			matrixPreview.Translate(offset,offset);
			matrixPreview.TransformPoints(points);

			g.SetClip(clipRectangle);

			g.DrawLines(pen,points);

			if(useLine1)
			{
				g.DrawLines(pen1,points);
				pen1.Dispose();
			}

			if(useLine2)
			{
				g.DrawLines(pen2,points);
				pen2.Dispose();
			}

			pen.Dispose();
		}

		protected Pen _pen;
		protected Pen _pen1;
		protected Pen _pen2;
		
		/// <summary>
		/// Creates the main pen, and each overlay pen whose switch is on, from the current
		/// settings. An array the pen rejects is dropped silently. Settings changed later take
		/// effect only after another call.
		/// </summary>
		public virtual void SetupRenderer()
		{
			_pen = new Pen(lineColor,(float)lineWidth);
			SetupPen(_pen);

			if(compoundArray != null)
			{
				try
				{
					_pen.CompoundArray = compoundArray;
				}
				catch
				{}
			}

			if(useLine1)
			{
				_pen1 = new Pen(lineColor1,(float)lineWidth);
				SetupPen(_pen1);

				if(compoundArray1 != null)
				{
					try
					{
						_pen1.CompoundArray = compoundArray1;
					}
					catch
					{}
				}
			}

			if(useLine2)
			{
				_pen2 = new Pen(lineColor2,(float)lineWidth);
				SetupPen(_pen2);

				if(compoundArray2 != null)
				{
					try
					{
						_pen2.CompoundArray = compoundArray2;
					}
					catch
					{}
				}
			}
			// Translate multiplies onto the existing matrix, so each call adds another offset;
			// Dispose resets the matrix back to identity.
			matrixOffset.Translate(offset,offset);
		}

		private void SetupPen(Pen pen)
		{
			pen.StartCap = startCap;
			pen.EndCap = endCap;
			pen.DashStyle = lineStyle;
			// Round joins apply to all three pens; caps and dash style come from the shared
			// settings.
			pen.LineJoin = LineJoin.Round;
		}
	
		public virtual RendererType Type 
		{
			get { return RendererType.CompoundLineRenderer; }
		}

		/// <summary>
		/// Copies every setting into a new renderer with all three colors inverted. The compound
		/// arrays are shared by reference, not copied.
		/// </summary>
		public IRenderer GetInverted()
		{
			return new CompoundLineRenderer(){lineColor = Utilities.InvertColor(lineColor),
											  lineColor1 = Utilities.InvertColor(lineColor1),
											  lineColor2 = Utilities.InvertColor(lineColor2),
											  useLine1 = this.useLine1,
											  useLine2 = this.useLine2,
											  compoundArray = this.compoundArray,
											  compoundArray1 = this.compoundArray1,
											  compoundArray2 = this.compoundArray2,
											  lineStyle = this.lineStyle,
											  lineWidth = this.lineWidth,
											  startCap = this.startCap,
											  endCap = this.endCap,
											  antialias = this.antialias,
											  offset = this.offset};
		}

		#region ISerializable Membri di

		/// <summary>
		/// Writes every setting except Name under the keys read back by the deserialization
		/// constructor.
		/// </summary>
		public void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			info.AddValue("linecolor",lineColor);

			info.AddValue("linecolor1",lineColor1);
			info.AddValue("linecolor2",lineColor2);

			info.AddValue("useline1",useLine1);
			info.AddValue("useline2",useLine2);

			info.AddValue("compoundarray",compoundArray);
			info.AddValue("compoundarray1",compoundArray1);
			info.AddValue("compoundarray2",compoundArray2);

			info.AddValue("linestyle",lineStyle);
			info.AddValue("linewidth",lineWidth);

			info.AddValue("startcap",startCap);
			info.AddValue("endcap",endCap);

			info.AddValue("antialias",antialias);

			info.AddValue("offset",offset);
		}

		#endregion

		/// <summary>
		/// Copy made through field initializers. Pens and the offset matrix are not carried over,
		/// so the copy needs its own SetupRenderer call, and its compound arrays are the same array
		/// objects as the source's.
		/// </summary>
		public object Clone()
		{
			return new CompoundLineRenderer(){lineColor = this.lineColor,
											  lineColor1 = this.lineColor1,
											  lineColor2  = this.lineColor2,
											  useLine1 = this.useLine1,
											  useLine2 = this.useLine2,
											  compoundArray = this.compoundArray,
											  compoundArray1 = this.compoundArray1,
											  compoundArray2 = this.compoundArray2,
											  lineStyle = this.lineStyle,
											  lineWidth = this.lineWidth,
											  startCap = this.startCap,
											  endCap = this.endCap,
											  antialias = this.antialias,
											  offset = this.offset };
		}

		/// <summary>
		/// Frees only the pens SetupRenderer created and returns the offset matrix to identity, so
		/// a later SetupRenderer starts from a single offset again.
		/// </summary>
		public virtual void Dispose()
		{
			if(_pen != null)
				_pen.Dispose();
			if(_pen1 != null)
				_pen1.Dispose();
			if(_pen2 != null)
				_pen2.Dispose();
			matrixOffset.Reset();
		}
	}
}
