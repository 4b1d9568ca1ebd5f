using System.Drawing;

namespace it.Soldevia.FX.Themes
{
    /// <summary>The colours of a theme element (or of one of its states).</summary>
    public class ThemeColor
    {
        private Color mBackColor = Color.Empty;
        private Color mBackColor2 = Color.Empty;
        private Color mForeColor = Color.Empty;
        private Color mBorderColor = Color.Empty;
        private Color mHighLightBackColor = Color.Empty;
        private Color mHighLightForeColor = Color.Empty;

        public Color BackColor { get { return mBackColor; } set { mBackColor = value; } }
        public Color BackColor2 { get { return mBackColor2; } set { mBackColor2 = value; } }
        public Color ForeColor { get { return mForeColor; } set { mForeColor = value; } }
        public Color BorderColor { get { return mBorderColor; } set { mBorderColor = value; } }
        public Color HighLightBackColor { get { return mHighLightBackColor; } set { mHighLightBackColor = value; } }
        public Color HighLightForeColor { get { return mHighLightForeColor; } set { mHighLightForeColor = value; } }

        /// <summary>ForeColor, or the system text colour when the theme gives none.</summary>
        public Color GetForeColor()
        {
            return mForeColor.IsEmpty ? SystemColors.ControlText : mForeColor;
        }

        /// <summary>BackColor, or the system control colour when the theme gives none.</summary>
        public Color GetBackColor()
        {
            return mBackColor.IsEmpty ? SystemColors.Control : mBackColor;
        }

        public ThemeColor Clone()
        {
            return (ThemeColor)MemberwiseClone();
        }
    }

    /// <summary>Border widths of a theme element, per side.</summary>
    public class ThemeBorder
    {
        private System.Windows.Forms.Padding mThin;

        public ThemeBorder(System.Windows.Forms.Padding thin)
        {
            mThin = thin;
        }

        public System.Windows.Forms.Padding Thin
        {
            get { return mThin; }
        }
    }

    /// <summary>Size limits of a theme element.</summary>
    public class ThemeSize
    {
        private Size mMinSize;

        public ThemeSize(Size minSize)
        {
            mMinSize = minSize;
        }

        public Size MinSize
        {
            get { return mMinSize; }
        }
    }
}
