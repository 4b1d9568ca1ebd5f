/*
 * BubbleMenuItem is one entry of a bubble menu: an image plus the Bounds the menu assigns, with
 * Hover and Selected flags the menu sets. Draw paints a translucent rounded highlight when
 * selected, then the image on top.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Voce di un ThmBubbleMenu: la sua immagine disegnata nei Bounds che il menù le assegna,
    /// su uno sfondo chiaro quando è selezionata.
    /// </summary>
    public class BubbleMenuItem
    {
        private Image mImage;
        private Rectangle mBounds;
        private bool mHover = false;
        private bool mSelected = false;

        public BubbleMenuItem(Image image)
        {
            mImage = image;
        }

        public Image Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public Rectangle Bounds
        {
            get { return mBounds; }
            set { mBounds = value; }
        }

        public bool Hover
        {
            get { return mHover; }
            set { mHover = value; }
        }

        public bool Selected
        {
            get { return mSelected; }
            set { mSelected = value; }
        }

        /// <summary>
        /// Draw relies on Bounds already being set; with empty bounds it draws nothing visible.
        /// </summary>
        public void Draw(GraphicsCache cache)
        {
            Graphics g = cache.Graphics;
            if (mSelected)
            {
                // The highlight is white at alpha 90 with 6-pixel corners, so the background still
                // shows through.
                using (GraphicsPath path = Utilities.CreateRoundedRectangle(mBounds, 6))
                using (SolidBrush b = new SolidBrush(Color.FromArgb(90, Color.White)))
                    g.FillPath(b, path);
            }
            if (mImage != null)
            {
                // The interpolation mode is saved and restored, so the caller's Graphics is left
                // as it was found.
                InterpolationMode old = g.InterpolationMode;
                g.InterpolationMode = InterpolationMode.HighQualityBicubic;
                // The image is stretched into the bounds shrunk by 2 pixels on each side, without
                // keeping its aspect ratio.
                g.DrawImage(mImage, Rectangle.Inflate(mBounds, -2, -2));
                g.InterpolationMode = old;
            }
        }
    }
}
