/*
 * Toolstrip renderer that paints strip backgrounds, the image margin and item highlights with
 * theme elements instead of the stock professional colours. It holds a main element and its
 * LinkSelected highlight, either looked up by name in ThemeManager.Current or passed in, plus the
 * shared PopupMenuSideStrip and PopupMenu elements. Each paint sets an element's Bounds just
 * before drawing it, so these elements act as mutable state shared across calls.
 */
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    public class ThmMenuStripRenderer : ToolStripProfessionalRenderer
    {
        private ThemeElement themeElement;
        private ThemeElement themeElementLink;
        private ThemeElement themePopSideStrip;
        private ThemeElement themePopup;


        public ThmMenuStripRenderer(string elementName)
        {
            // A null main element makes the background and border painting fall back to the base
            // renderer.
            themeElement = ThemeManager.Current[elementName];
            themeElementLink = ThemeManager.Current[elementName + "LinkSelected"];
            themePopSideStrip = ThemeManager.Current["PopupMenuSideStrip"];
            themePopup = ThemeManager.Current["PopupMenu"];
            this.RoundedEdges = false;
        }

        public ThmMenuStripRenderer(ThemeElement element, ThemeElement elementLink)
        {
            themeElement = element;
            themeElementLink = elementLink;
            themePopSideStrip = ThemeManager.Current["PopupMenuSideStrip"];
            themePopup = ThemeManager.Current["PopupMenu"];

            this.RoundedEdges = false;
        }


        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                if (themeElement != null)
                {
                    // A ThmMenuStrip gets the main element, while any other strip, such as a
                    // context menu or drop-down, gets the PopupMenu element.
                    if (e.ToolStrip is ThmMenuStrip)
                    {
                        themeElement.Bounds = e.AffectedBounds;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeElement);
                    }
                    else
                    {
                        themePopup.Bounds = e.AffectedBounds;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themePopup);
                    }
                }
                else
                    base.OnRenderToolStripBackground(e);
            }
        }

        /// <summary>
        /// Shrinks rect by the padding on every side; for example, (0,0,100,20) with padding 5
        /// becomes (5,5,90,10).
        /// </summary>
        protected static Rectangle DeflateRect(Rectangle rect, Padding padding)
        {
            rect.X += padding.Left;
            rect.Y += padding.Top;
            rect.Width -= padding.Horizontal;
            rect.Height -= padding.Vertical;
            return rect;
        }

        /// <summary>
        /// Left empty, so the panel hosting the strip gets no background from this renderer.
        /// </summary>
        protected override void OnRenderToolStripPanelBackground(ToolStripPanelRenderEventArgs e)
        {
        }

        /// <summary>
        /// The side strip element replaces the base image margin whenever it exists.
        /// </summary>
        protected override void OnRenderImageMargin(ToolStripRenderEventArgs e)
        {
            using (GraphicsCache cache = new GraphicsCache(e.Graphics))
            {
                if (themePopSideStrip != null)
                {
                    if (themePopSideStrip != null)
                    {
                        // Insets the margin by 2 pixels at the top, bottom and left while keeping
                        // the right edge; for example, (0,0,24,100) becomes (2,2,22,96).
                        Rectangle r = e.AffectedBounds;
                        r.Y += 2;
                        r.Height -= 4;
                        r.X += 2;
                        r.Width -= 2;

                        themePopSideStrip.Bounds = r;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themePopSideStrip);
                    }
                }
                else
                    base.OnRenderImageMargin(e);
            }
        }

        protected override void OnRenderMenuItemBackground(ToolStripItemRenderEventArgs e)
        {
            ToolStripItem item = e.Item;
            Graphics g = e.Graphics;

            // Rectangle in item coordinates whose right and bottom edges stay at the item's size;
            // for example, a 100x22 item gives (2,1,98,21).
            Rectangle r = new Rectangle(2, 1, item.Size.Width - 2, item.Size.Height - 1);

            themeElementLink.Bounds = r;
            // Reset on every call because the element is shared, so a value of 2 left by a pressed
            // item does not carry over to the next item.
            themeElementLink.ImageIndex = 0;

            if (r.Width != 0 && r.Height != 0)
            {
                if (item.IsOnDropDown)
                {
                    if (item.Selected)
                    {
                        if (item.Enabled)
                            ObjectPainter.DrawObject(new GraphicsCache(e.Graphics), ThemeElementPainter.Default, themeElementLink);
                    }
                }

                // The pressed state takes precedence over the selected state and draws with index
                // 2 whether or not the item is enabled.
                if (item.Pressed)
                {
                    themeElementLink.ImageIndex = 2;
                    ObjectPainter.DrawObject(new GraphicsCache(e.Graphics), ThemeElementPainter.Default, themeElementLink);
                }
                else
                {
                    if (item.Selected)
                    {
                        if (item.Enabled)
                            ObjectPainter.DrawObject(new GraphicsCache(e.Graphics), ThemeElementPainter.Default, themeElementLink);
                    }
                }
            }
        }

        /// <summary>
        /// The border is drawn only by the base renderer when there is no main element, so themed
        /// strips get no border.
        /// </summary>
        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
            if (themeElement == null)
                base.OnRenderToolStripBorder(e);
        }
    }
}
