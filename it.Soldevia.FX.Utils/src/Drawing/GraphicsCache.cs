using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>
    /// A Graphics with the brushes drawn with it, kept until Dispose. The Graphics
    /// itself belongs to the caller and is not disposed.
    /// </summary>
    public class GraphicsCache : IDisposable
    {
        private Graphics mGraphics;
        private Dictionary<Color, SolidBrush> mBrushes = new Dictionary<Color, SolidBrush>();

        public GraphicsCache(Graphics g)
        {
            mGraphics = g;
        }

        public GraphicsCache(PaintEventArgs e) : this(e.Graphics)
        {
        }

        public Graphics Graphics
        {
            get { return mGraphics; }
        }

        public Brush GetSolidBrush(Color color)
        {
            SolidBrush brush;
            if (!mBrushes.TryGetValue(color, out brush))
            {
                brush = new SolidBrush(color);
                mBrushes.Add(color, brush);
            }
            return brush;
        }

        public void Dispose()
        {
            foreach (SolidBrush b in mBrushes.Values) b.Dispose();
            mBrushes.Clear();
        }
    }
}
