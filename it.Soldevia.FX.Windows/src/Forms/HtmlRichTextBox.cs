/*
 * Converts between the box's formatted text and a small HTML subset. AddHTML splits the HTML with
 * the Token pattern into tags and text and keeps a stack of runs. Each opening tag pushes a run
 * derived from the one below it by Derive, and each text piece is written at the end in the top
 * run's font and colour by Append. GetHTML walks Text line by line, selecting one character at a
 * time to find stretches of equal font and colour, and writes each stretch as a font element
 * wrapped in b/i/u/s. Both methods work through the selection; GetHTML puts the user's selection
 * back, while AddHTML leaves the caret at the end.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Text;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using it.Soldevia.FX.Utils.Drawing.Html;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Rich text box that reads and writes its formatted text as HTML: b/strong, i/em, u, s/strike,
    /// font (face, color, style font-size), br and p.
    /// </summary>
    [ToolboxItem(false)]
    public class HtmlRichTextBox : RichTextBox
    {
        /// <summary>
        /// Group 1 is the slash of a closing tag, group 2 the tag name, group 3 the rest of the tag
        /// with its attributes, and group 4 the text between tags. A stray '&lt;' that opens no tag
        /// matches neither branch and is dropped.
        /// </summary>
        private static readonly Regex Token = new Regex(@"<(/?)([a-zA-Z0-9]+)([^>]*)>|([^<]+)", RegexOptions.Compiled);
        /// <summary>
        /// Captures an attribute name and its value, which may be double-quoted, single-quoted or
        /// bare.
        /// </summary>
        private static readonly Regex Attribute = new Regex(@"([a-zA-Z-]+)\s*=\s*(""[^""]*""|'[^']*'|[^\s>]+)", RegexOptions.Compiled);

        /// <summary>
        /// Format in force inside one open element; Tag stays null for the base run.
        /// </summary>
        private class Run
        {
            public Font Font;
            public Color Color;
            public string Tag;
        }

        /// <summary>
        /// Appends the HTML text at the end, each run with its font and colour.
        /// </summary>
        public void AddHTML(string html)
        {
            if (string.IsNullOrEmpty(html)) return;
            // The base run holds the control's Font and ForeColor. It sits at the bottom of the
            // stack and is never popped, because popping stops at one entry.
            Stack<Run> stack = new Stack<Run>();
            Run current = new Run();
            current.Font = Font;
            current.Color = ForeColor;
            stack.Push(current);

            foreach (Match m in Token.Matches(html))
            {
                if (m.Groups[4].Success)
                {
                    // CR is removed and LF becomes a space, so line breaks in the output come only
                    // from br and the closing p. Entities are decoded after that.
                    Append(WebUtility.HtmlDecode(m.Groups[4].Value.Replace("\r", "").Replace("\n", " ")), stack.Peek());
                    continue;
                }
                string tag = m.Groups[2].Value.ToLowerInvariant();
                bool closing = m.Groups[1].Value == "/";
                // Both the opening and the closing form of br write a newline, and br is never
                // pushed.
                if (tag == "br")
                {
                    Append("\n", stack.Peek());
                    continue;
                }
                if (closing)
                {
                    if (tag == "p") Append("\n", stack.Peek());
                    // Stack enumeration runs from the top down, so the nearest open element with
                    // this tag is found. Everything above it is popped together with it. In
                    // "<b><i>x</b>y", the text y returns to the base run. A closing tag with no
                    // open match is ignored.
                    foreach (Run r in stack)
                    {
                        if (r.Tag != tag) continue;
                        while (stack.Count > 1 && stack.Pop() != r) { }
                        break;
                    }
                    continue;
                }
                // Every other opening tag, including p and unknown tags, pushes a run so that its
                // closing tag has something to match.
                stack.Push(Derive(stack.Peek(), tag, m.Groups[3].Value));
            }
        }

        /// <summary>
        /// Starts from the parent's colour, style, family and size and adds only what the tag
        /// changes: a style bit for b/i/u/s, or face, color and style font-size for font. Only the
        /// first family of a face list is kept. A colour that CssValue.GetActualColor returns as
        /// Empty leaves the parent's colour. A font-size is used only when CssValue.GetPoints gives
        /// more than zero.
        /// </summary>
        private static Run Derive(Run parent, string tag, string attributes)
        {
            Run run = new Run();
            run.Tag = tag;
            run.Color = parent.Color;
            FontStyle style = parent.Font.Style;
            string family = parent.Font.FontFamily.Name;
            float size = parent.Font.Size;
            switch (tag)
            {
                case "b":
                case "strong": style |= FontStyle.Bold; break;
                case "i":
                case "em": style |= FontStyle.Italic; break;
                case "u": style |= FontStyle.Underline; break;
                case "s":
                case "strike": style |= FontStyle.Strikeout; break;
                case "font":
                    foreach (Match a in Attribute.Matches(attributes))
                    {
                        string value = a.Groups[2].Value.Trim('"', '\'');
                        switch (a.Groups[1].Value.ToLowerInvariant())
                        {
                            case "face": family = value.Split(',')[0].Trim(); break;
                            case "color":
                                Color c = CssValue.GetActualColor(value);
                                if (!c.IsEmpty) run.Color = c;
                                break;
                            case "style":
                                foreach (string decl in value.Split(';'))
                                {
                                    string[] pair = decl.Split(':');
                                    if (pair.Length == 2 && pair[0].Trim().ToLowerInvariant() == "font-size")
                                    {
                                        float points = CssValue.GetPoints(pair[1], size);
                                        if (points > 0) size = points;
                                    }
                                }
                                break;
                        }
                    }
                    break;
            }
            run.Font = new Font(family, size, style);
            return run;
        }

        /// <summary>
        /// Moves the caret to the end with an empty selection and sets the format there, so that
        /// replacing the empty selection inserts the text with that format.
        /// </summary>
        private void Append(string text, Run run)
        {
            if (text.Length == 0) return;
            SelectionStart = TextLength;
            SelectionLength = 0;
            SelectionFont = run.Font;
            SelectionColor = run.Color;
            SelectedText = text;
        }

        /// <summary>
        /// The text as HTML (bHTML) or plain; bParagraph puts each line in a p element instead of
        /// ending it with br.
        /// </summary>
        public string GetHTML(bool bHTML, bool bParagraph)
        {
            if (!bHTML) return Text;
            StringBuilder sb = new StringBuilder();
            // start holds the offset of the current line in Text; the +1 at the end of each line
            // skips the newline.
            string[] lines = Text.Split('\n');
            int start = 0;
            // Saved because reading the format of each character moves the selection.
            int selStart = SelectionStart;
            int selLength = SelectionLength;
            for (int l = 0; l < lines.Length; l++)
            {
                if (bParagraph) sb.Append("<p>");
                int i = 0;
                while (i < lines[l].Length)
                {
                    // Extends j while the next character has the same font (the control's Font
                    // where SelectionFont is null) and the same colour. For a line "abC" with only
                    // C bold, this gives a run "ab" and then a run "C".
                    Select(start + i, 1);
                    Font font = SelectionFont ?? Font;
                    Color color = SelectionColor;
                    int j = i + 1;
                    while (j < lines[l].Length)
                    {
                        Select(start + j, 1);
                        if (!font.Equals(SelectionFont ?? Font) || SelectionColor != color) break;
                        j++;
                    }
                    // Writes the colour as #RRGGBB and the size with the invariant culture, so a
                    // size such as 8.25 keeps '.' as its decimal mark.
                    sb.AppendFormat("<font face=\"{0}\" color=\"#{1:X2}{2:X2}{3:X2}\" style=\"font-size: {4}pt\">",
                        font.FontFamily.Name, color.R, color.G, color.B, font.SizeInPoints.ToString(System.Globalization.CultureInfo.InvariantCulture));
                    // Style tags open in the order b, i, u, s and close in reverse order, so they
                    // nest properly.
                    if (font.Bold) sb.Append("<b>");
                    if (font.Italic) sb.Append("<i>");
                    if (font.Underline) sb.Append("<u>");
                    if (font.Strikeout) sb.Append("<s>");
                    sb.Append(WebUtility.HtmlEncode(lines[l].Substring(i, j - i)));
                    if (font.Strikeout) sb.Append("</s>");
                    if (font.Underline) sb.Append("</u>");
                    if (font.Italic) sb.Append("</i>");
                    if (font.Bold) sb.Append("</b>");
                    sb.Append("</font>");
                    i = j;
                }
                if (bParagraph) sb.Append("</p>");
                else if (l < lines.Length - 1) sb.Append("<br>");
                start += lines[l].Length + 1;
            }
            Select(selStart, selLength);
            return sb.ToString();
        }
    }
}
