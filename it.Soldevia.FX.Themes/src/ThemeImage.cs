using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.Themes
{
    /// <summary>
    /// An image of a theme element: either one picture or a horizontal strip of ImageCount
    /// equal frames, one per state.
    /// </summary>
    public class ThemeImage
    {
        private Image mImage;
        private int mImageCount;
        private ThemeImageStretch mStretch;
        private ImageList mImages;

        public ThemeImage(Image image, int imageCount, ThemeImageStretch stretch)
        {
            mImage = image;
            mImageCount = imageCount < 1 ? 1 : imageCount;
            mStretch = stretch;
        }

        public Image Image
        {
            get { return mImage; }
        }

        public ThemeImageStretch Stretch
        {
            get { return mStretch; }
        }

        public int ImageCount
        {
            get { return mImageCount; }
        }

        /// <summary>Source rectangle of one frame of the strip; indexes beyond the strip give the last frame.</summary>
        public Rectangle GetFrame(int index)
        {
            int width = mImage.Width / mImageCount;
            if (index < 0) index = 0;
            if (index >= mImageCount) index = mImageCount - 1;
            return new Rectangle(index * width, 0, width, mImage.Height);
        }

        /// <summary>The frames of the strip as an ImageList, cut once.</summary>
        public ImageList GetImages()
        {
            if (mImages == null)
            {
                Rectangle frame = GetFrame(0);
                mImages = new ImageList();
                mImages.ColorDepth = ColorDepth.Depth32Bit;
                mImages.ImageSize = frame.Size;
                for (int i = 0; i < mImageCount; i++)
                {
                    Bitmap bmp = new Bitmap(frame.Width, frame.Height);
                    using (Graphics g = Graphics.FromImage(bmp))
                    {
                        g.DrawImage(mImage, new Rectangle(Point.Empty, frame.Size), GetFrame(i), GraphicsUnit.Pixel);
                    }
                    mImages.Images.Add(bmp);
                }
            }
            return mImages;
        }
    }
}
