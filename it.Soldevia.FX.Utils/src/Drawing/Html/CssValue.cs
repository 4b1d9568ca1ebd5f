/*
 * Turns CSS text into drawing values. GetActualColor reads a colour given in hex, in rgb() form or
 * as a known colour name, and GetPoints converts a length with a pt, px or em suffix into points.
 * Input that matches no form, or whose number cannot be parsed in the checked cases, gives
 * Color.Empty or 0.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace it.Soldevia.FX.Utils.Drawing.Html
{
    /// <summary>Reads CSS values: colours and lengths.</summary>
    public static class CssValue
    {
        /// <summary>A colour given as a name, #rgb, #rrggbb or rgb(r,g,b); Color.Empty when not a colour.</summary>
        public static Color GetActualColor(string s)
        {
            if (string.IsNullOrEmpty(s)) return Color.Empty;
            // Trimming first lets " #fff " or "red " be read like their bare forms.
            s = s.Trim();
            try
            {
                if (s.StartsWith("#"))
                {
                    string hex = s.Substring(1);
                    // Three-digit shorthand doubles each digit, so "#abc" becomes "aabbcc" before
                    // parsing.
                    if (hex.Length == 3)
                        hex = new string(new char[] { hex[0], hex[0], hex[1], hex[1], hex[2], hex[2] });
                    if (hex.Length != 6) return Color.Empty;
                    // The six digits parse as 0xRRGGBB, and OR-ing in the top byte makes the
                    // colour fully opaque, so "#336699" becomes 0xFF336699.
                    return Color.FromArgb(int.Parse(hex, NumberStyles.HexNumber) | unchecked((int)0xFF000000));
                }
                if (s.StartsWith("rgb", StringComparison.OrdinalIgnoreCase))
                {
                    // Takes the text after the first '(' and drops trailing ')'. For example,
                    // "rgb(10, 20, 30)" splits into "10", " 20" and " 30". Fewer than three parts
                    // raise IndexOutOfRangeException, which is caught below, and parts after the
                    // third are ignored.
                    string[] parts = s.Substring(s.IndexOf('(') + 1).TrimEnd(')').Split(',');
                    return Color.FromArgb(int.Parse(parts[0].Trim()), int.Parse(parts[1].Trim()), int.Parse(parts[2].Trim()));
                }
            }
            catch (FormatException)
            {
                return Color.Empty;
            }
            catch (IndexOutOfRangeException)
            {
                return Color.Empty;
            }
            // Anything that is neither hex nor rgb is tried as a name; FromName returns a colour
            // for any string, so IsKnownColor is what rejects unknown names.
            Color c = Color.FromName(s);
            return c.IsKnownColor ? c : Color.Empty;
        }

        /// <summary>A length in points (pt, px at 96 dpi, em of the given font size); 0 when unreadable.</summary>
        public static float GetPoints(string s, float emSize)
        {
            if (string.IsNullOrEmpty(s)) return 0;
            s = s.Trim().ToLowerInvariant();
            // A number with no suffix is taken as points. px uses 72/96 = 0.75 points per pixel,
            // and em multiplies by emSize, so "2em" with emSize 10 gives 20.
            float factor = 1f;
            if (s.EndsWith("pt")) s = s.Substring(0, s.Length - 2);
            else if (s.EndsWith("px")) { s = s.Substring(0, s.Length - 2); factor = 0.75f; }
            else if (s.EndsWith("em")) { s = s.Substring(0, s.Length - 2); factor = emSize; }
            float v;
            // Invariant culture fixes '.' as the decimal separator; leftover text such as an
            // unknown unit makes parsing fail and yields 0.
            if (!float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out v)) return 0;
            return v * factor;
        }
    }
}
