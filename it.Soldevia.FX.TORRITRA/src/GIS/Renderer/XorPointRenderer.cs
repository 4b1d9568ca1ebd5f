/*
 * Draws points over a background and, before each new draw, wipes the points from the previous
 * call by filling their area with a texture brush made from the Buffer bitmap. Buffer has to be
 * set before SetupRenderer, which builds the texture brush along with the base pen and brush. Draw
 * stores each item it draws so the next call can erase it, and ClearDraw erases a given item's
 * points on demand over a wider area.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
    public sealed class XorPointRenderer : PointRenderer
    {
        Bitmap buffer = null;
        TextureBrush _tbrush = null;

        /// <summary>
        /// The item from the last Draw call, whose points are painted over with the background on
        /// the next call.
        /// </summary>
        RendererElement oldItem = null;        

        public XorPointRenderer()
		{
		}
        
        public Bitmap Buffer
        {
            get{return buffer;}
            set {buffer = value;}
        }

        public override RendererType Type
        {
            get
            {
                return RendererType.XorPointRenderer;
            }
        }

        public void ClearDraw(Graphics g, RendererElement item)
		{
            if(item!=null && _tbrush != null)
            {
                try
                {
                    if (_tbrush != null || _tbrush.Image != null)
                    {
			            // The fill size adds the line width: size 8 and lineWidth 1 pass 8*2 + 1*2
			            // = 18 to CircleRectangle.
			            for (int i = 0; i < item.Points.Count; ++i)
				            g.FillRectangle(_tbrush, PointSymbolRenderer.CircleRectangle((PointF)item.Points[i], (this.size * 2) + (lineWidth * 2)));
                    }
                }
                catch
                {}
            }
        }
        
        public override void Draw(Graphics g, RendererElement item)
		{
			if(oldItem!=null && _tbrush != null)
            {
                try
                {
                    // Only size * 2 is passed here, e.g. 16 for size 8, without the line-width
                    // term ClearDraw adds.
                    for (int i = 0; i < oldItem.Points.Count; ++i)
                        g.FillRectangle(_tbrush, PointSymbolRenderer.CircleRectangle((PointF)oldItem.Points[i], this.size * 2));
                }
                catch
                {
                }
            }

			// The new points use the pen and brush cached by the base SetupRenderer.
			for (int i = 0; i < item.Points.Count; ++i)
				PointSymbolRenderer.Draw(symbol, g, _pen, _brush, (PointF)item.Points[i], size, angle);

            oldItem = item;
        }       
        
         public override void SetupRenderer()
        {
             base.SetupRenderer();

            // Without a Buffer, _tbrush stays null and both Draw and ClearDraw skip erasing.
            if (buffer != null)
            {
                try
                {
                    // Any exception while building the brush is swallowed, so _tbrush keeps its
                    // previous value.
                    _tbrush = new TextureBrush(buffer);
                }
                catch
                { }
            }
        }

         public override void Dispose()
         {
             // The Buffer bitmap itself is not disposed here.
             base.Dispose();
             if (_tbrush != null)
                 _tbrush.Dispose();
         }
    }
}
