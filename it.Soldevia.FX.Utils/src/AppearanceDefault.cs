using System.Drawing;

namespace it.Soldevia.FX.Utils
{
    /// <summary>
    /// Default colours of a themed object: a theme element fills them in, the object falls back
    /// on them when its own appearance colours are empty.
    /// </summary>
    public class AppearanceDefault
    {
        private Color mForeColor;
        private Color mBackColor;

        public AppearanceDefault(Color foreColor, Color backColor)
        {
            mForeColor = foreColor;
            mBackColor = backColor;
        }

        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; }
        }

        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }
    }
}
