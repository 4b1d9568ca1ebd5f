/*
 * HtmlStyle holds the text style in force at one point of an HTML document: font family, size in
 * points, FontStyle flags, color and horizontal alignment. The public constructor seeds the root
 * style from a Font and a Color. Derive then builds the style of each child element from its
 * parent's style. It applies the element's tag first, then its legacy attributes, then its CSS
 * style attribute, so a later source overrides an earlier one. FontKey turns family, size and
 * flags into one string, so equal fonts get equal keys.
 */
using System;
using System.Drawing;
using System.Globalization;

namespace it.Soldevia.FX.Utils.Drawing.Html
{
    /// <summary>The inherited text style at one point of the document.</summary>
    internal class HtmlStyle
    {
        /// <summary>
        /// Point sizes for the HTML font size attribute 1 to 7, read at index size - 1 after
        /// clamping. For example, size="9" is clamped to 7 and gives 36pt, and size="0" is clamped
        /// to 1 and gives 7.5pt.
        /// </summary>
        private static readonly float[] HtmlFontSizes = { 7.5f, 10f, 12f, 13.5f, 18f, 24f, 36f };

        public string Family;
        public float Size;
        public FontStyle FontStyle;
        public Color Color;
        public StringAlignment Align = StringAlignment.Near;

        public HtmlStyle(Font font, Color color)
        {
            Family = font.FontFamily.Name;
            Size = font.SizeInPoints;
            FontStyle = font.Style;
            Color = color;
        }

        private HtmlStyle()
        {
        }

        /// <summary>The style inside an element: what its tag, its attributes and its style attribute change.</summary>
        public HtmlStyle Derive(HtmlNode node)
        {
            // Every field is copied into a new object, so the parent style is never changed and
            // sibling elements all start from the same values.
            HtmlStyle s = new HtmlStyle();
            s.Family = Family;
            s.Size = Size;
            s.FontStyle = FontStyle;
            s.Color = Color;
            s.Align = Align;
            switch (node.Tag)
            {
                case "b":
                case "strong":
                case "th":
                    s.FontStyle |= FontStyle.Bold;
                    break;
                case "i":
                case "em":
                    s.FontStyle |= FontStyle.Italic;
                    break;
                case "u":
                    s.FontStyle |= FontStyle.Underline;
                    break;
                case "s":
                case "strike":
                    s.FontStyle |= FontStyle.Strikeout;
                    break;
                case "h1":
                case "h2":
                case "h3":
                case "h4":
                    s.FontStyle |= FontStyle.Bold;
                    // The digit of the tag picks the factor: Tag[1] - '1' is 0 for h1, so h1 gets
                    // 2x and h4 gets 1x. For example, h2 under a 10pt parent becomes 15pt.
                    s.Size = Size * new float[] { 2f, 1.5f, 1.17f, 1f }[node.Tag[1] - '1'];
                    break;
                case "center":
                    s.Align = StringAlignment.Center;
                    break;
                case "font":
                    string face = node.GetAttribute("face");
                    // Only the first family of a comma-separated face list is kept, trimmed.
                    if (!string.IsNullOrEmpty(face)) s.Family = face.Split(',')[0].Trim();
                    int size;
                    if (int.TryParse(node.GetAttribute("size"), out size))
                        s.Size = HtmlFontSizes[Math.Max(1, Math.Min(7, size)) - 1];
                    break;
            }
            Color color = CssValue.GetActualColor(node.GetAttribute("color"));
            if (!color.IsEmpty) s.Color = color;
            SetAlign(s, node.GetAttribute("align"));

            // This runs after the color and align attributes, so a CSS color or text-align wins
            // over them on the same element.
            color = CssValue.GetActualColor(node.GetStyle("color"));
            if (!color.IsEmpty) s.Color = color;
            // The parent's Size, not a size already changed by the tag, is passed as the
            // reference. Only a positive result replaces the size.
            float points = CssValue.GetPoints(node.GetStyle("font-size"), Size);
            if (points > 0) s.Size = points;
            string family = node.GetStyle("font-family");
            if (!string.IsNullOrEmpty(family)) s.Family = family.Split(',')[0].Trim().Trim('"', '\'');
            string weight = node.GetStyle("font-weight");
            if (weight != null)
            {
                int w;
                // bold, bolder or a number of at least 600 adds Bold. Any other value, such as
                // "normal" or "400", removes Bold, even when the b or h tag just set it.
                if (weight == "bold" || weight == "bolder" || int.TryParse(weight, out w) && w >= 600) s.FontStyle |= FontStyle.Bold;
                else s.FontStyle &= ~FontStyle.Bold;
            }
            // Only "italic" adds the flag; no value clears an inherited Italic.
            if (node.GetStyle("font-style") == "italic") s.FontStyle |= FontStyle.Italic;
            SetAlign(s, node.GetStyle("text-align"));
            return s;
        }

        private static void SetAlign(HtmlStyle s, string align)
        {
            if (align == null) return;
            // Matching ignores case. Values other than left, center and right, such as "justify",
            // leave the alignment as it was.
            switch (align.ToLowerInvariant())
            {
                case "left": s.Align = StringAlignment.Near; break;
                case "center": s.Align = StringAlignment.Center; break;
                case "right": s.Align = StringAlignment.Far; break;
            }
        }

        public string FontKey
        {
            // The invariant culture keeps the decimal point fixed, so the key is the same under
            // every regional setting, for example "Arial|13.5|1" for 13.5pt bold Arial.
            get { return Family + "|" + Size.ToString(CultureInfo.InvariantCulture) + "|" + (int)FontStyle; }
        }
    }
}
