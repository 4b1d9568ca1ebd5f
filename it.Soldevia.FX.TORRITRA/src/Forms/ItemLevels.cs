/*
 * Represents one Level as a 44-pixel row of a themed custom list box. In the idle state DrawItem
 * fills the row with the theme's "MainMenu" element. DrawItemContent puts the level's type image
 * on the left and the level name in a larger bold header at the top. When the level has a
 * connection, it also writes the connection's description in red at the bottom of the same text
 * area.
 */
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.Properties;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    class ItemLevels : ThmCustomListBox.CustomItem
    {
        /// <summary>
        /// Theme element looked up once at construction; if the theme has no such entry it stays
        /// null and the idle row gets no background.
        /// </summary>
        ThemeElement _sfondo;
        Level _level;
        Rectangle _previewRect;

        public ItemLevels(Level level)
        {
            _level = level;
            _sfondo = ThemeManager.Current["MainMenu"];
        }

        public override string Text
        {
            get
            {
                // Never returns null: a missing level and a missing name both give an empty
                // string, which ToString also returns.
                if (_level == null)
                    return "";
                else
                    return (_level.LevelName == null) ? "" : _level.LevelName ;
            }
        }

        public Level Item 
        {
            get { return _level; }
            set { _level = value; }
        }

        public override void DrawItem(DrawItemEventArgs e)
        {
            if (e.State == DrawItemState.None)
            {
                using (GraphicsCache cache = new GraphicsCache(e.Graphics))
                {
                    if (_sfondo != null)
                    {
                        // The background is inset by 2 pixels on the left side only.
                        Rectangle r = e.Bounds;
                        r.X += 2;
                        r.Width -= 2;
                        _sfondo.Bounds = r;
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, _sfondo);
                    }
                }
            }
            else
                base.DrawItem(e);

        }

        public override void DrawItemContent(DrawItemEventArgs e)
        {
            // The 32-pixel square starts 6 pixels down, leaving 6 pixels below it within the
            // 44-pixel row.
            _previewRect = new Rectangle(4,6,32,32);
            _previewRect.Y += e.Bounds.Y;
            _previewRect.X += e.Bounds.X;
            Rectangle textPos = ImageText.DrawImage(e.Graphics, _level.ImageLevelType, _previewRect, ContentAlignment.MiddleLeft);

            StringFormat _format = StringFormat.GenericDefault;
            _format.Alignment = StringAlignment.Near;
            _format.LineAlignment = StringAlignment.Near;

            Font _fontHeader = new Font(e.Font.FontFamily, e.Font.Size * 1.2f, FontStyle.Bold);

            // Example: with the row at X 0 and width 300, and DrawImage returning X 4 and width
            // 32, the text starts at 4 + 3 + 32 = 39 and is 300 - 39 - 3 = 258 wide, with height
            // 44 - 4 = 40.
            textPos.X += 3 + textPos.Width;
            textPos.Width = e.Bounds.Width - textPos.X - 3;
            textPos.Y = e.Bounds.Y + 2;
            textPos.Height = GetItemHeight() - 4;
            ImageText.DrawText(e.Graphics, Text, textPos, _fontHeader, Color.FromArgb(31, 55, 111), _format);

            _fontHeader = new Font(e.Font.FontFamily, e.Font.Size, FontStyle.Bold);
            if (_level != null)
            {
                if (_level.Connection != null)
                {
                    string _connData = string.Format("{0}", _level.Connection.Description);
                    _format.Alignment = StringAlignment.Near;
                    // Reuses the header rectangle but aligns the text to its bottom, so the
                    // connection line sits below the name without working out a new position.
                    _format.LineAlignment = StringAlignment.Far;
                    ImageText.DrawText(e.Graphics, _connData, textPos, _fontHeader, Color.Firebrick, _format);
                }
            }
            
        }
        
        public override int GetItemHeight()
        {
 	        return 44;
        }

        public override string ToString()
        {
            return Text;
        }
    }
}
