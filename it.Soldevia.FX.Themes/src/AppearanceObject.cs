using System.Drawing;

namespace it.Soldevia.FX.Themes
{
    /// <summary>
    /// Colours and font an object was given by its user; empty colours and a null font mean
    /// "use the default" (the theme's).
    /// </summary>
    public class AppearanceObject
    {
        private static Font mDefaultFont;
        private static AppearanceObject mDummy;

        private Color mBackColor = Color.Empty;
        private Color mForeColor = Color.Empty;
        private Font mFont;

        /// <summary>The font of every appearance that has none of its own.</summary>
        public static Font DefaultFont
        {
            get
            {
                if (mDefaultFont == null) mDefaultFont = SystemFonts.DefaultFont;
                return mDefaultFont;
            }
            set { mDefaultFont = value; }
        }

        /// <summary>An appearance with no settings, for objects that have none yet.</summary>
        public static AppearanceObject Dummy
        {
            get
            {
                if (mDummy == null) mDummy = new AppearanceObject();
                return mDummy;
            }
        }

        public Color BackColor
        {
            get { return mBackColor; }
            set { mBackColor = value; }
        }

        public Color ForeColor
        {
            get { return mForeColor; }
            set { mForeColor = value; }
        }

        public Font Font
        {
            get { return mFont ?? DefaultFont; }
            set { mFont = value; }
        }

        /// <summary>Drops every setting, back to the defaults.</summary>
        public void Reset()
        {
            mBackColor = Color.Empty;
            mForeColor = Color.Empty;
            mFont = null;
        }

        /// <summary>True when something differs from the defaults.</summary>
        public bool ShouldSerialize()
        {
            return !mBackColor.IsEmpty || !mForeColor.IsEmpty || mFont != null;
        }
    }
}
