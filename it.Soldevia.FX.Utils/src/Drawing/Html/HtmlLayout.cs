/*
 * Turns a parsed HTML tree into a flat list of positioned word boxes, each with its text, font and
 * colour, to be drawn with the shared StringFormat. Layout creates a Flow cursor and walks the
 * children recursively; text is split into measured words placed left to right, and when a line
 * ends its boxes are aligned horizontally and set onto a common bottom edge. Blocks and tables end
 * the current line first. Tables lay each cell out by calling Layout again on the same box list,
 * then shift that cell's boxes for vertical alignment. Fonts are created on demand into the
 * dictionary passed in, which is shared with the caller and with nested measuring layouts.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;

namespace it.Soldevia.FX.Utils.Drawing.Html
{
    /// <summary>
    /// Lays a parsed fragment out in a given width: inline runs flow in lines and wrap at word
    /// boundaries, blocks (div, p, h1-h4, center...) start new lines, br and '\n' break lines,
    /// tables get their columns from the widths given and from their contents.
    /// </summary>
    internal class HtmlLayout
    {
        /// <summary>
        /// One placed word. Its Bounds start at the cursor when it is added, and EndLine and table
        /// vertical alignment then move it.
        /// </summary>
        internal class Box
        {
            public string Text;
            public Font Font;
            public Color Color;
            public RectangleF Bounds;
        }

        /// <summary>
        /// These tags end the current line before and after their content; the subtrees of the tags
        /// in SkippedTags are not laid out at all.
        /// </summary>
        private static readonly string[] BlockTags = { "div", "p", "h1", "h2", "h3", "h4", "center", "body", "html", "ul", "ol", "li", "blockquote" };
        private static readonly string[] SkippedTags = { "head", "style", "script", "title" };

        private Graphics mGraphics;
        private Dictionary<string, Font> mFonts;
        private List<Box> mBoxes = new List<Box>();
        private StringFormat mFormat;

        public HtmlLayout(Graphics g, Dictionary<string, Font> fonts)
        {
            mGraphics = g;
            mFonts = fonts;
            // GenericTypographic avoids the extra padding of default measuring, and
            // MeasureTrailingSpaces keeps spaces in measured widths. Drawing must use this same
            // format, exposed by Format, so drawn words land where they were measured.
            mFormat = new StringFormat(StringFormat.GenericTypographic);
            mFormat.FormatFlags |= StringFormatFlags.MeasureTrailingSpaces | StringFormatFlags.NoWrap;
        }

        public List<Box> Boxes
        {
            get { return mBoxes; }
        }

        public StringFormat Format
        {
            get { return mFormat; }
        }

        /// <summary>Lays the children of node out from (x, y) in the given width (PositiveInfinity: no wrapping); returns the size used.</summary>
        public SizeF Layout(HtmlNode node, HtmlStyle style, float x, float y, float width)
        {
            // Table cells call this method again with their own origin and width, appending to the
            // same mBoxes list.
            Flow flow = new Flow(this, x, y, width, style.Align);
            FlowChildren(flow, node, style);
            // Flushes the last line; without it that line would keep unaligned positions and its
            // height would be missing from the returned size.
            flow.EndLine();
            return new SizeF(flow.UsedWidth, flow.Y - y);
        }

        #region inline flow

        /// <summary>
        /// The cursor of one layout pass. X0 to Right is the horizontal range of a line, Y is the
        /// top of the current line, and the boxes from index LineStart to the end of mBoxes form
        /// the line being built.
        /// </summary>
        private class Flow
        {
            public HtmlLayout Owner;
            public float X0, Right, Y, CursorX, LineHeight, UsedWidth;
            public int LineStart;
            public bool PendingSpace;
            public StringAlignment Align;

            public Flow(HtmlLayout owner, float x, float y, float width, StringAlignment align)
            {
                Owner = owner;
                X0 = x;
                CursorX = x;
                Y = y;
                // A PositiveInfinity width makes Right infinite, so no word wraps and EndLine
                // skips alignment.
                Right = x + width;
                Align = align;
                LineStart = owner.mBoxes.Count;
            }

            public bool LineEmpty
            {
                get { return Owner.mBoxes.Count == LineStart; }
            }

            public void EndLine()
            {
                List<Box> boxes = Owner.mBoxes;
                // An empty line ends without changing Y, so repeated EndLine calls are harmless.
                if (LineEmpty) return;
                UsedWidth = Math.Max(UsedWidth, CursorX - X0);
                float shift = 0;
                // Center and far alignment shift the line by half or all of the free space. With
                // Right 200 and the cursor at 140, Center shifts every box by 30 and Far shifts
                // them by 60.
                if (!float.IsInfinity(Right) && Align != StringAlignment.Near)
                    shift = Align == StringAlignment.Center ? (Right - CursorX) / 2 : Right - CursorX;
                for (int i = LineStart; i < boxes.Count; i++)
                {
                    RectangleF b = boxes[i].Bounds;
                    // Each box is moved to the bottom of the line, so a 12-high box on an 18-high
                    // line goes to Y + 6 and mixed font sizes share a bottom edge.
                    boxes[i].Bounds = new RectangleF(b.X + shift, Y + LineHeight - b.Height, b.Width, b.Height);
                }
                Y += LineHeight;
                NewLineState();
            }

            /// <summary>A forced break: an empty line still takes the height of the font.</summary>
            public void Break(float height)
            {
                // EndLine does nothing on an empty line, so the height passed in is added here;
                // otherwise a second break in a row would add no space.
                if (LineEmpty) Y += height;
                else EndLine();
            }

            public void NewLineState()
            {
                CursorX = X0;
                LineHeight = 0;
                PendingSpace = false;
                // This is also called after a table, whose cell boxes were appended outside this
                // line; moving LineStart past them keeps the next EndLine from shifting them
                // again.
                LineStart = Owner.mBoxes.Count;
            }
        }

        private void FlowChildren(Flow flow, HtmlNode node, HtmlStyle style)
        {
            foreach (HtmlNode child in node.Children)
            {
                if (child.Text != null)
                {
                    AddText(flow, child.Text, style);
                    continue;
                }
                // Skipped tags lose their whole subtree, text included.
                if (Array.IndexOf(SkippedTags, child.Tag) >= 0) continue;
                // The child's style is derived before dispatch so blocks and tables lay their
                // content out with their own settings.
                HtmlStyle cs = style.Derive(child);
                // The break uses the parent's font height, because br has no content of its own.
                if (child.Tag == "br")
                    flow.Break(GetFont(style).GetHeight(mGraphics));
                else if (child.Tag == "table")
                {
                    flow.EndLine();
                    LayoutTable(flow, child, cs);
                    // LayoutTable has already advanced Y and UsedWidth; this resets the cursor to
                    // the left edge below the table.
                    flow.NewLineState();
                }
                else if (Array.IndexOf(BlockTags, child.Tag) >= 0)
                {
                    flow.EndLine();
                    // Since && binds tighter than ||, this reads p OR a two-letter tag starting
                    // with 'h'. Among the block tags that means p and h1-h4, which get half their
                    // own font height as a margin above and below; other blocks get none.
                    float margin = child.Tag == "p" || child.Tag[0] == 'h' && child.Tag.Length == 2 ? GetFont(cs).GetHeight(mGraphics) / 2 : 0;
                    // The outer alignment is saved and restored after the block, so the block's
                    // alignment only affects its own lines.
                    StringAlignment align = flow.Align;
                    flow.Y += margin;
                    flow.Align = cs.Align;
                    FlowChildren(flow, child, cs);
                    flow.EndLine();
                    flow.Align = align;
                    flow.Y += margin;
                }
                else
                    FlowChildren(flow, child, cs);
            }
        }

        private static bool IsSpace(char c)
        {
            // '\n' is left out because it forces a break, and the non-breaking space from &nbsp;
            // is not a space here, so it stays inside a word.
            return c == ' ' || c == '\t' || c == '\r' || c == '\f';
        }

        private void AddText(Flow flow, string text, HtmlStyle style)
        {
            int i = 0;
            while (i < text.Length)
            {
                char c = text[i];
                if (c == '\n')
                {
                    flow.Break(GetFont(style).GetHeight(mGraphics));
                    i++;
                }
                else if (IsSpace(c))
                {
                    // A run of spaces collapses into a single pending space, which is only used
                    // before the next word.
                    flow.PendingSpace = true;
                    i++;
                }
                else
                {
                    int start = i;
                    while (i < text.Length && text[i] != '\n' && !IsSpace(text[i])) i++;
                    // A word runs up to the next space or newline, so tags split text into
                    // separate runs and words.
                    AddWord(flow, text.Substring(start, i - start), style);
                }
            }
        }

        private void AddWord(Flow flow, string word, HtmlStyle style)
        {
            Font font = GetFont(style);
            float width = mGraphics.MeasureString(word, font, PointF.Empty, mFormat).Width;
            // A pending space only counts when the line already has a box, so no line starts with
            // a space.
            float space = flow.PendingSpace && !flow.LineEmpty ? mGraphics.MeasureString(" ", font, PointF.Empty, mFormat).Width : 0;
            // A word that overflows a non-empty line moves to a new one. With Right 100, the
            // cursor at 80, a 4-wide space and a 20-wide word, 104 exceeds 100, so the word starts
            // the next line without the space. A word wider than an empty line is placed anyway
            // and overflows.
            if (!flow.LineEmpty && flow.CursorX + space + width > flow.Right)
            {
                flow.EndLine();
                space = 0;
            }
            flow.CursorX += space;
            Box box = new Box();
            box.Text = word;
            box.Font = font;
            box.Color = style.Color;
            // The Y here is provisional; EndLine sets the final top from the line height.
            box.Bounds = new RectangleF(flow.CursorX, flow.Y, width, font.GetHeight(mGraphics));
            mBoxes.Add(box);
            flow.CursorX += width;
            flow.LineHeight = Math.Max(flow.LineHeight, box.Bounds.Height);
            flow.PendingSpace = false;
        }

        private Font GetFont(HtmlStyle style)
        {
            Font font;
            // Fonts are cached by FontKey, so every word in the same style shares one Font object.
            if (!mFonts.TryGetValue(style.FontKey, out font))
            {
                font = new Font(style.Family, style.Size, style.FontStyle);
                mFonts.Add(style.FontKey, font);
            }
            return font;
        }

        #endregion

        #region tables

        /// <summary>
        /// Column is the first grid column the cell occupies and Span the number of columns it
        /// covers.
        /// </summary>
        private class Cell
        {
            public HtmlNode Node;
            public HtmlStyle Style;
            public int Column, Span;
        }

        private void LayoutTable(Flow flow, HtmlNode table, HtmlStyle style)
        {
            // cellpadding defaults to 0 and cellspacing to 2. A percentage gets 0 as its base, so
            // a percent padding becomes 0.
            float padding = ParseLength(table.GetAttribute("cellpadding"), 0, 1);
            float spacing = ParseLength(table.GetAttribute("cellspacing"), 0, 2);
            // This is infinite when the table is laid out inside an unwrapped measuring pass.
            float available = flow.Right - flow.X0;

            // Rows are direct tr children or tr children of tbody, thead and tfoot, in document
            // order.
            List<HtmlNode> rows = new List<HtmlNode>();
            foreach (HtmlNode n in table.Children)
            {
                if (n.Tag == "tr") rows.Add(n);
                else if (n.Tag == "tbody" || n.Tag == "thead" || n.Tag == "tfoot")
                    foreach (HtmlNode r in n.Children)
                        if (r.Tag == "tr") rows.Add(r);
            }
            List<List<Cell>> cells = new List<List<Cell>>();
            int columns = 0;
            foreach (HtmlNode row in rows)
            {
                HtmlStyle rowStyle = style.Derive(row);
                List<Cell> list = new List<Cell>();
                // Cells take columns left to right by their spans, so a colspan 2 cell followed by
                // a td puts the second cell in column 2; rowspan is not considered.
                int column = 0;
                foreach (HtmlNode n in row.Children)
                {
                    if (n.Tag != "td" && n.Tag != "th") continue;
                    Cell cell = new Cell();
                    cell.Node = n;
                    cell.Style = rowStyle.Derive(n);
                    cell.Column = column;
                    int span;
                    // A missing, unreadable or less-than-2 colspan counts as 1.
                    cell.Span = int.TryParse(n.GetAttribute("colspan"), out span) && span > 1 ? span : 1;
                    column += cell.Span;
                    list.Add(cell);
                }
                columns = Math.Max(columns, column);
                cells.Add(list);
            }
            // A table with no td or th adds nothing and leaves the flow where it was.
            if (columns == 0) return;

            // NaN means no table width was given; a percentage is taken of the available width.
            float tableWidth = ParseLength(table.GetStyle("width") ?? table.GetAttribute("width"), available, float.NaN);
            float[] widths = new float[columns];
            bool[] fixedColumn = new bool[columns];
            float[] preferred = new float[columns];
            foreach (List<Cell> list in cells)
                foreach (Cell cell in list)
                {
                    // Spanning cells do not influence column widths; they only receive the sum of
                    // the columns they cover.
                    if (cell.Span != 1) continue;
                    float w = ParseLength(cell.Node.GetStyle("width") ?? cell.Node.GetAttribute("width"), float.IsNaN(tableWidth) ? available : tableWidth, float.NaN);
                    // A percentage of an infinite available width is infinite and is treated like
                    // no width.
                    if (!float.IsNaN(w) && !float.IsInfinity(w))
                    {
                        fixedColumn[cell.Column] = true;
                        // A fixed column takes the largest width given by any of its cells.
                        widths[cell.Column] = Math.Max(widths[cell.Column], w);
                    }
                    else
                    {
                        // A separate layout measures the cell unwrapped so its boxes stay out of
                        // this list; it shares the font cache.
                        HtmlLayout measure = new HtmlLayout(mGraphics, mFonts);
                        float p = measure.Layout(cell.Node, cell.Style, 0, 0, float.PositiveInfinity).Width + 2 * padding;
                        preferred[cell.Column] = Math.Max(preferred[cell.Column], p);
                    }
                }

            // The spacing term counts one gap before each column plus one after the last, so 3
            // columns give 4 gaps.
            float fixedSum = spacing * (columns + 1), autoSum = 0;
            for (int c = 0; c < columns; c++)
                if (fixedColumn[c]) fixedSum += widths[c];
                else autoSum += preferred[c];
            float room = (float.IsNaN(tableWidth) ? available : tableWidth) - fixedSum;
            float scale = 1;
            // Auto columns shrink when their preferred widths exceed the room, and also stretch
            // when a table width is set. For example, with width 300, spacing 2 and auto columns
            // preferring 60 and 90, room is 294 and scale 1.96, giving 117.6 and 176.4. Negative
            // room gives scale 0.
            if (autoSum > 0 && (autoSum > room || !float.IsNaN(tableWidth))) scale = Math.Max(0, room) / autoSum;
            for (int c = 0; c < columns; c++)
                if (!fixedColumn[c]) widths[c] = preferred[c] * scale;

            float y = flow.Y + spacing, right = flow.X0;
            for (int r = 0; r < rows.Count; r++)
            {
                // The row's height attribute or style is only a minimum; the tallest cell can
                // raise it.
                float rowHeight = ParseLength(rows[r].GetStyle("height") ?? rows[r].GetAttribute("height"), 0, 0);
                float x = flow.X0 + spacing;
                int[] starts = new int[cells[r].Count];
                float[] heights = new float[cells[r].Count];
                for (int i = 0; i < cells[r].Count; i++)
                {
                    Cell cell = cells[r][i];
                    x = flow.X0 + spacing;
                    // The cell's left edge is the sum of the widths and gaps of the columns before
                    // it.
                    for (int c = 0; c < cell.Column; c++) x += widths[c] + spacing;
                    float w = -spacing;
                    // Starting at -spacing leaves only the inner gaps between spanned columns, so
                    // widths 50 and 70 with spacing 2 give 122.
                    for (int c = cell.Column; c < Math.Min(columns, cell.Column + cell.Span); c++) w += widths[c] + spacing;
                    // The index of this cell's first box is recorded so that its boxes can be
                    // shifted after the row height is known.
                    starts[i] = mBoxes.Count;
                    // Padding is removed from the layout width and added back to the height on
                    // both sides.
                    heights[i] = Layout(cell.Node, cell.Style, x + padding, y + padding, Math.Max(0, w - 2 * padding)).Height + 2 * padding;
                    rowHeight = Math.Max(rowHeight, heights[i]);
                    right = Math.Max(right, x + w + spacing);
                }
                for (int i = 0; i < cells[r].Count; i++)
                {
                    // Vertical alignment is taken from the cell attribute, then the cell style,
                    // then the row attribute, then the row style, and defaults to middle.
                    string valign = cells[r][i].Node.GetAttribute("valign") ?? cells[r][i].Node.GetStyle("vertical-align")
                        ?? rows[r].GetAttribute("valign") ?? rows[r].GetStyle("vertical-align") ?? "middle";
                    // Any value other than top or bottom centres the cell in the row.
                    float shift = valign == "top" ? 0 : valign == "bottom" ? rowHeight - heights[i] : (rowHeight - heights[i]) / 2;
                    // A cell's boxes run up to the next cell's first box, which holds because
                    // cells are laid out in order within the row.
                    int end = i + 1 < starts.Length ? starts[i + 1] : mBoxes.Count;
                    for (int b = starts[i]; b < end; b++) mBoxes[b].Bounds = Offset(mBoxes[b].Bounds, shift);
                }
                y += rowHeight + spacing;
            }
            // The flow continues below the last row and its trailing spacing.
            flow.Y = y;
            flow.UsedWidth = Math.Max(flow.UsedWidth, right - flow.X0);
        }

        private static RectangleF Offset(RectangleF r, float dy)
        {
            r.Offset(0, dy);
            return r;
        }

        /// <summary>A length in pixels: "130", "130px", "10pt" or "50%" of percentBase; def when absent or unreadable.</summary>
        private float ParseLength(string s, float percentBase, float def)
        {
            // Absent text returns def, which lets callers use NaN to mean "not given".
            if (string.IsNullOrEmpty(s)) return def;
            s = s.Trim().ToLowerInvariant();
            float factor = 1;
            // px and bare numbers are taken as pixels, and pt scales by dpi / 72, so 10pt at 96
            // dpi is about 13.33.
            if (s.EndsWith("%")) { s = s.Substring(0, s.Length - 1); factor = percentBase / 100; }
            else if (s.EndsWith("px")) s = s.Substring(0, s.Length - 2);
            else if (s.EndsWith("pt")) { s = s.Substring(0, s.Length - 2); factor = mGraphics.DpiX / 72; }
            float v;
            // Any other unit is left in the text, so parsing fails and def is returned.
            return float.TryParse(s.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out v) ? v * factor : def;
        }

        #endregion
    }
}
