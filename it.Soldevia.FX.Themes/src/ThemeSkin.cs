/*
 * Holds a loaded theme: fonts and control height fixed at construction, plus named colours and
 * elements filled afterwards, both looked up without regard to case. Elements are handed out only
 * as copies.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;

namespace it.Soldevia.FX.Themes
{
    /// <summary>A loaded theme: its fonts, control height, named colours and elements.</summary>
    public class ThemeSkin
    {
        private string mName;
        private Font mDefaultFont;
        private Font mDefaultFontSemibold;
        private int mDefaultControlHeight;
        private Hashtable mColors = new Hashtable(StringComparer.OrdinalIgnoreCase);
        private Dictionary<string, ThemeElement> mElements = new Dictionary<string, ThemeElement>(StringComparer.OrdinalIgnoreCase);

        public ThemeSkin(string name, Font defaultFont, Font defaultFontSemibold, int defaultControlHeight)
        {
            mName = name;
            mDefaultFont = defaultFont;
            mDefaultFontSemibold = defaultFontSemibold;
            mDefaultControlHeight = defaultControlHeight;
        }

        public string Name
        {
            get { return mName; }
        }

        public Font DefaultFont
        {
            get { return mDefaultFont; }
        }

        public Font DefaultFontSemibold
        {
            get { return mDefaultFontSemibold; }
        }

        public int DefaultControlHeight
        {
            get { return mDefaultControlHeight; }
        }

        /// <summary>Named colours (Color values).</summary>
        public Hashtable Colors
        {
            get { return mColors; }
        }

        /// <summary>A copy of the named element for the caller to draw with; null when the theme has none.</summary>
        public ThemeElement this[string name]
        {
            get
            {
                ThemeElement element;
                // A null name returns null here, since the dictionary would throw on a null key.
                if (name == null || !mElements.TryGetValue(name, out element)) return null;
                // The copy lets a caller set Bounds and ImageIndex without touching the stored
                // element or other callers; its colour objects are still shared.
                return element.Clone();
            }
        }

        public void AddElement(ThemeElement element)
        {
            // An element whose name is already present, in any case, replaces the earlier one.
            mElements[element.Name] = element;
        }
    }
}
