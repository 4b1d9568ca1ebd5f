using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Tab control whose tabs are drawn in the theme font, the selected one with the theme
    /// element "MainMenuLinkSelected", the caption placed by TextAlign.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmTabControl : TabControl
    {
        private ContentAlignment mTextAlign = ContentAlignment.MiddleLeft;
        private ThemeElement themeElementLink;

        public ThmTabControl()
        {
            this.DrawMode = TabDrawMode.OwnerDrawFixed;
            this.Font = ThemeManager.GetDefaultFont();
            this.ItemSize = new Size(0, ThemeManager.DefaultControlHeight);
            themeElementLink = ThemeManager.Current["MainMenuLinkSelected"];
        }

        [DefaultValue(ContentAlignment.MiddleLeft)]
        [Category("Appearance")]
        public ContentAlignment TextAlign
        {
            get { return mTextAlign; }
            set
            {
                mTextAlign = value;
                Invalidate();
            }
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            TabPage page = TabPages[e.Index];
            Rectangle r = GetTabRect(e.Index);
            bool selected = e.Index == SelectedIndex;

            using (SolidBrush back = new SolidBrush(page.BackColor))
                e.Graphics.FillRectangle(back, r);
            if (selected)
            {
                if (themeElementLink != null)
                {
                    using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                    {
                        themeElementLink.Bounds = r;
                        themeElementLink.ImageIndex = 0;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeElementLink);
                    }
                }
                else e.Graphics.FillRectangle(SystemBrushes.Highlight, r);
            }

            Color fore = page.ForeColor;
            if (selected) fore = themeElementLink != null ? themeElementLink.Color.ForeColor : SystemColors.HighlightText;
            using (StringFormat sf = new StringFormat())
            {
                Utilities.ApplyContentAlignmentToStringFormat(mTextAlign, sf);
                r.Inflate(-3, 0);
                ImageText.DrawText(e.Graphics, page.Text, r, Font, fore, sf);
            }
        }
    }
}
