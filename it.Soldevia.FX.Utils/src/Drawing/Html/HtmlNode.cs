/*
 * Builds a tree of elements and text runs from an HTML fragment in one left-to-right scan, and
 * lets the layout read tags, attributes and inline style properties from it. Parse keeps a current
 * element: text between tags is decoded and appended to it, opening tags become its children and
 * usually the new current element, and closing tags climb back up through Parent. ParseTag splits
 * a tag into its lower-cased name and its attributes, and Decode replaces a small set of named
 * entities and numeric character references.
 */
using System;
using System.Collections.Generic;
using System.Text;

namespace it.Soldevia.FX.Utils.Drawing.Html
{
    /// <summary>
    /// An element (Tag set) or a text run (Text set) of a parsed HTML fragment. The parser is
    /// tolerant: unknown or unclosed tags are kept as they come, a closing tag closes the nearest
    /// open element of its name.
    /// </summary>
    internal class HtmlNode
    {
        /// <summary>
        /// These tags never become the current element, so whatever follows them becomes their
        /// sibling even without a closing tag.
        /// </summary>
        private static readonly string[] VoidTags = { "br", "img", "hr", "meta", "link", "input" };

        public string Tag;
        public string Text;
        public Dictionary<string, string> Attributes = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
        public List<HtmlNode> Children = new List<HtmlNode>();
        public HtmlNode Parent;

        public string GetAttribute(string name)
        {
            string v;
            return Attributes.TryGetValue(name, out v) ? v : null;
        }

        /// <summary>The value of one property of the style attribute, null when absent.</summary>
        public string GetStyle(string name)
        {
            string style = GetAttribute("style");
            if (style == null) return null;
            foreach (string decl in style.Split(';'))
            {
                int colon = decl.IndexOf(':');
                // Declarations are split on ';' and matched by the name before the first ':'
                // regardless of case; the first match wins, so "width: 50%; color:red" gives "50%"
                // for width.
                if (colon > 0 && string.Equals(decl.Substring(0, colon).Trim(), name, StringComparison.OrdinalIgnoreCase))
                    return decl.Substring(colon + 1).Trim();
            }
            return null;
        }

        public static HtmlNode Parse(string html)
        {
            HtmlNode root = new HtmlNode();
            // The root is never closed because the closing-tag search stops before it, so current
            // is never left null.
            root.Tag = "#root";
            HtmlNode current = root;
            int i = 0;
            while (i < html.Length)
            {
                int lt = html.IndexOf('<', i);
                if (lt < 0) lt = html.Length;
                // Text before the next '<', or to the end of the input, is decoded and added to
                // the current element.
                if (lt > i) current.AddText(Decode(html.Substring(i, lt - i)));
                if (lt >= html.Length) break;
                int gt = html.IndexOf('>', lt);
                if (gt < 0)
                {
                    // A '<' with no later '>' is kept as text together with the rest of the input.
                    current.AddText(Decode(html.Substring(lt)));
                    break;
                }
                string inner = html.Substring(lt + 1, gt - lt - 1).Trim();
                i = gt + 1;
                // "<>", comments and declarations starting with '!' are dropped.
                if (inner.Length == 0 || inner[0] == '!') continue;
                if (inner[0] == '/')
                {
                    string name = inner.Substring(1).Trim().ToLowerInvariant();
                    // A closing tag looks upward from the current element. For "<b><i>x</b>" it
                    // finds b and returns to b's parent, closing i along the way; a closing tag
                    // with no open match is ignored.
                    for (HtmlNode n = current; n != root; n = n.Parent)
                        if (n.Tag == name)
                        {
                            current = n.Parent;
                            break;
                        }
                    continue;
                }
                // A trailing '/' is removed before parsing so "<br/>" and "<br />" give the tag
                // br.
                HtmlNode element = ParseTag(inner.TrimEnd('/'));
                element.Parent = current;
                current.Children.Add(element);
                // Only elements that are neither self-closed nor void receive the following
                // content.
                if (!inner.EndsWith("/") && Array.IndexOf(VoidTags, element.Tag) < 0) current = element;
            }
            return root;
        }

        private void AddText(string text)
        {
            HtmlNode node = new HtmlNode();
            node.Text = text;
            node.Parent = this;
            Children.Add(node);
        }

        private static HtmlNode ParseTag(string inner)
        {
            HtmlNode node = new HtmlNode();
            int p = 0;
            while (p < inner.Length && !char.IsWhiteSpace(inner[p])) p++;
            // The tag name runs up to the first whitespace and is lower-cased so comparisons in
            // the layout can use plain equality.
            node.Tag = inner.Substring(0, p).ToLowerInvariant();
            while (p < inner.Length)
            {
                while (p < inner.Length && char.IsWhiteSpace(inner[p])) p++;
                int start = p;
                while (p < inner.Length && inner[p] != '=' && !char.IsWhiteSpace(inner[p])) p++;
                // An attribute name ends at '=' or at whitespace, so "width = 50" is read the same
                // way as "width=50".
                string name = inner.Substring(start, p - start);
                while (p < inner.Length && char.IsWhiteSpace(inner[p])) p++;
                string value = "";
                if (p < inner.Length && inner[p] == '=')
                {
                    p++;
                    while (p < inner.Length && char.IsWhiteSpace(inner[p])) p++;
                    if (p < inner.Length && (inner[p] == '"' || inner[p] == '\''))
                    {
                        char quote = inner[p++];
                        int end = inner.IndexOf(quote, p);
                        // An unterminated quote takes the rest of the tag as the value.
                        if (end < 0) end = inner.Length;
                        value = inner.Substring(p, end - p);
                        p = end + 1;
                    }
                    else
                    {
                        start = p;
                        while (p < inner.Length && !char.IsWhiteSpace(inner[p])) p++;
                        // An unquoted value ends at the next whitespace.
                        value = inner.Substring(start, p - start);
                    }
                }
                // A bare attribute gets an empty value, and a repeated name overwrites the earlier
                // value.
                if (name.Length > 0) node.Attributes[name] = Decode(value);
            }
            return node;
        }

        private static string Decode(string s)
        {
            // Text with no '&' is returned unchanged without building a new string.
            if (s.IndexOf('&') < 0) return s;
            StringBuilder sb = new StringBuilder(s.Length);
            int i = 0;
            while (i < s.Length)
            {
                int semi = s[i] == '&' ? s.IndexOf(';', i) : -1;
                // Only an '&' with a ';' at most 8 characters later is treated as an entity, so
                // "&nbsp;" qualifies.
                if (semi > i && semi - i <= 8)
                {
                    string entity = s.Substring(i + 1, semi - i - 1).ToLowerInvariant();
                    string value = null;
                    switch (entity)
                    {
                        case "nbsp": value = "\u00A0"; break;
                        case "amp": value = "&"; break;
                        case "lt": value = "<"; break;
                        case "gt": value = ">"; break;
                        case "quot": value = "\""; break;
                        case "apos": value = "'"; break;
                        default:
                            int code;
                            // Numeric references are read as hexadecimal after "#x" and as decimal
                            // after "#", and then converted to the character for that code point.
                            if (entity.StartsWith("#x") && int.TryParse(entity.Substring(2), System.Globalization.NumberStyles.HexNumber, null, out code))
                                value = char.ConvertFromUtf32(code);
                            else if (entity.StartsWith("#") && int.TryParse(entity.Substring(1), out code))
                                value = char.ConvertFromUtf32(code);
                            break;
                    }
                    if (value != null)
                    {
                        sb.Append(value);
                        i = semi + 1;
                        continue;
                    }
                }
                // An unknown or malformed entity is copied through one character at a time, so it
                // appears in the text as written.
                sb.Append(s[i++]);
            }
            return sb.ToString();
        }
    }
}
