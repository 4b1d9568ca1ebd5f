using System;
using System.Collections.Generic;
using System.Drawing;
using System.Reflection;
using System.Text;

namespace it.Soldevia.FX.Utils.Drawing.Html
{
    /// <summary>
    /// Measures and draws small HTML fragments (b/i/u, font color/face/size/style, span, div, p,
    /// h1-h4, center, br and '\n', tables with widths, colspan and alignment) with a base font and
    /// colour.
    /// </summary>
    public static class HtmlRenderer
    {
        private static List<Assembly> mReferences = new List<Assembly>();

        /// <summary>Registers an assembly whose resources the documents may name.</summary>
        public static void AddReference(Assembly a)
        {
            if (!mReferences.Contains(a)) mReferences.Add(a);
        }

        /// <summary>Size of the fragment laid out in maxWidth (float.PositiveInfinity: no wrapping).</summary>
        public static SizeF Measure(Graphics g, string html, float maxWidth, Font font, Color foreColor)
        {
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            try
            {
                HtmlLayout layout = new HtmlLayout(g, fonts);
                return layout.Layout(HtmlNode.Parse(html ?? ""), new HtmlStyle(font, foreColor), 0, 0, maxWidth);
            }
            finally
            {
                foreach (Font f in fonts.Values) f.Dispose();
            }
        }

        /// <summary>Draws the fragment laid out in the width of area, from its top-left corner, clipped to it.</summary>
        public static void Render(Graphics g, string html, RectangleF area, Font font, Color foreColor)
        {
            Dictionary<string, Font> fonts = new Dictionary<string, Font>();
            Region clip = g.Clip;
            try
            {
                HtmlLayout layout = new HtmlLayout(g, fonts);
                layout.Layout(HtmlNode.Parse(html ?? ""), new HtmlStyle(font, foreColor), area.X, area.Y, area.Width);
                g.SetClip(area, System.Drawing.Drawing2D.CombineMode.Intersect);
                Dictionary<Color, SolidBrush> brushes = new Dictionary<Color, SolidBrush>();
                foreach (HtmlLayout.Box box in layout.Boxes)
                {
                    SolidBrush brush;
                    if (!brushes.TryGetValue(box.Color, out brush))
                    {
                        brush = new SolidBrush(box.Color);
                        brushes.Add(box.Color, brush);
                    }
                    g.DrawString(box.Text, box.Font, brush, box.Bounds.Location, layout.Format);
                }
                foreach (SolidBrush b in brushes.Values) b.Dispose();
            }
            finally
            {
                g.Clip = clip;
                foreach (Font f in fonts.Values) f.Dispose();
            }
        }

        /// <summary>The text of the fragment without markup; breaks and blocks become new lines.</summary>
        public static string GetPlainText(string html)
        {
            StringBuilder sb = new StringBuilder();
            AppendText(sb, HtmlNode.Parse(html ?? ""));
            return sb.ToString().Trim();
        }

        private static void AppendText(StringBuilder sb, HtmlNode node)
        {
            foreach (HtmlNode child in node.Children)
            {
                if (child.Text != null)
                {
                    foreach (char c in child.Text)
                    {
                        if (c == '\n') sb.Append('\n');
                        else if (c == ' ' || c == '\t' || c == '\r')
                        {
                            if (sb.Length > 0 && sb[sb.Length - 1] != ' ' && sb[sb.Length - 1] != '\n') sb.Append(' ');
                        }
                        else sb.Append(c);
                    }
                }
                else if (child.Tag == "br") sb.Append('\n');
                else if (child.Tag != "style" && child.Tag != "head" && child.Tag != "script" && child.Tag != "title")
                {
                    bool block = child.Tag == "div" || child.Tag == "p" || child.Tag == "tr" || child.Tag == "table" || child.Tag.Length == 2 && child.Tag[0] == 'h';
                    if (block && sb.Length > 0 && sb[sb.Length - 1] != '\n') sb.Append('\n');
                    AppendText(sb, child);
                    if (child.Tag == "td" && sb.Length > 0 && sb[sb.Length - 1] != ' ') sb.Append(' ');
                }
            }
        }
    }
}
