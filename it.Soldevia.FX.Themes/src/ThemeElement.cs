using System.Collections.Generic;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Themes
{
    /// <summary>
    /// One named element of a theme (Form, Button, TextBox...): colours, border, size, image.
    /// Each state index (ImageIndex) may have colours of its own; it otherwise uses Color.
    /// </summary>
    public class ThemeElement : ObjectInfo
    {
        private string mName;
        private ThemeColor mColor = new ThemeColor();
        private Dictionary<int, ThemeColor> mStateColors = new Dictionary<int, ThemeColor>();
        private ThemeBorder mBorder = new ThemeBorder(System.Windows.Forms.Padding.Empty);
        private ThemeSize mSize;
        private ThemeImage mImage;
        private ThemeImage mGlyph;
        private int mImageIndex;

        public ThemeElement(string name)
        {
            mName = name;
        }

        public string Name
        {
            get { return mName; }
        }

        public ThemeColor Color
        {
            get { return mColor; }
        }

        public ThemeBorder Border
        {
            get { return mBorder; }
            set { mBorder = value; }
        }

        /// <summary>Null when the theme gives the element no size.</summary>
        public ThemeSize Size
        {
            get { return mSize; }
            set { mSize = value; }
        }

        public ThemeImage Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        public object Glyph
        {
            get { return mGlyph; }
        }

        public void SetGlyph(ThemeImage glyph)
        {
            mGlyph = glyph;
        }

        public int ImageIndex
        {
            get { return mImageIndex; }
            set { mImageIndex = value; }
        }

        /// <summary>Colours of a state index; the element colours when the state has none of its own.</summary>
        public ThemeColor GetStateColor(int index)
        {
            ThemeColor color;
            return mStateColors.TryGetValue(index, out color) ? color : mColor;
        }

        public void SetStateColor(int index, ThemeColor color)
        {
            mStateColors[index] = color;
        }

        /// <summary>Puts the element's fore and back colours into the default appearance.</summary>
        public void Apply(AppearanceDefault appearance)
        {
            if (!mColor.ForeColor.IsEmpty) appearance.ForeColor = mColor.ForeColor;
            if (!mColor.BackColor.IsEmpty) appearance.BackColor = mColor.BackColor;
        }

        /// <summary>A copy with its own Bounds, State and ImageIndex; colours and images are shared.</summary>
        public ThemeElement Clone()
        {
            return (ThemeElement)MemberwiseClone();
        }
    }
}
