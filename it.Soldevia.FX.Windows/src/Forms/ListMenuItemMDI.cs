/*
 * Draws one menu entry inside the rectangle its menu assigns. Draw paints, in this order, the
 * themed background, then a back arrow, an image or an initial-cap square, then the sub-menu
 * arrow, then the text. The layout comes from the parent when it is a ListMenuMDI: a row in
 * ListView mode and a column otherwise. Without such a parent, defaults apply. Hover and disabled
 * state choose the theme image, the arrow colour and the text colour.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Elemento di un ListMenuMDI: disegna se stesso nel rettangolo che il menù gli assegna
    /// (sfondo dal tema "MainMenu", immagine o iniziale, testo e freccia del sotto menù).
    /// </summary>
    public class ListMenuItemMDI
    {
        #region Variabili

        /// <summary>
        /// Starts as the theme's default font; FontSize replaces it.
        /// </summary>
        protected Font fnt;
        protected Image mImage;
        protected Rectangle mItemRectangle;
        /// <summary>
        /// Theme entry for "MainMenu"; when it is null, no background is drawn and the text is
        /// black.
        /// </summary>
        protected ThemeElement themeElement;
        protected bool bDisabled = false;
        /// <summary>
        /// A non-empty sub-menu adds the right arrow and, in ListView mode, takes 20 px from the
        /// text width.
        /// </summary>
        protected ListMenuItemsMDI items = new ListMenuItemsMDI();

        private string mText;
        private object mRowObject;
        private bool mIsBackMenuItem = false;
        private bool mHovering = false;
        private bool mVisible = true;
        /// <summary>
        /// When this is not a ListMenuMDI, drawing uses list layout, 32 px images, and white or
        /// dark-gray arrows.
        /// </summary>
        private Control mParent;

        #endregion

        /// <summary>
        /// Costruttore
        /// </summary>
        public ListMenuItemMDI()
        {
            fnt = ThemeManager.GetDefaultFont();
            themeElement = ThemeManager.Current["MainMenu"];
        }

        #region Proprietà

        public string Text
        {
            get { return mText; }
            set { mText = value; }
        }

        public float FontSize
        {
            get { return fnt.Size; }
            // Builds a new font with the same family and style at the new size.
            set { fnt = new Font(fnt.FontFamily, value, fnt.Style); }
        }

        public Image Image
        {
            get { return mImage; }
            set { mImage = value; }
        }

        /// <summary>
        /// Oggetto associato all'elemento
        /// </summary>
        public object RowObject
        {
            get { return mRowObject; }
            set { mRowObject = value; }
        }

        /// <summary>
        /// True per l'elemento che riporta al menù precedente
        /// </summary>
        public bool IsBackMenuItem
        {
            get { return mIsBackMenuItem; }
            set { mIsBackMenuItem = value; }
        }

        public bool Hovering
        {
            get { return mHovering; }
            set { mHovering = value; }
        }

        public bool Disabled
        {
            get { return bDisabled; }
            set { bDisabled = value; }
        }

        public bool Visible
        {
            get { return mVisible; }
            set { mVisible = value; }
        }

        /// <summary>
        /// Il ListMenuMDI che disegna l'elemento
        /// </summary>
        public Control Parent
        {
            get { return mParent; }
            set { mParent = value; }
        }

        public ListMenuItemsMDI SubItems
        {
            get { return items; }
        }

        public virtual Rectangle ItemRectangle
        {
            get { return mItemRectangle; }
            set { mItemRectangle = value; }
        }

        #endregion

        #region Disegno

        /// <summary>
        /// Disegna l'elemento: in riga (immagine a sinistra, testo, freccia) nella modalità
        /// ListView, in colonna (immagine sopra il testo) nella modalità Standard.
        /// </summary>
        public virtual void Draw(Graphics g, bool showInitialCap)
        {
            if (!mVisible) return;
            ListMenuMDI menu = mParent as ListMenuMDI;
            // A missing parent counts as ListView mode.
            bool list = menu == null || menu.ListMenuMode == eListMenuMode.ListView;
            int imageSize = menu == null ? 32 : menu.ImageHeight;

            if (themeElement != null)
            {
                using (GraphicsCache cache = new GraphicsCache(g))
                {
                    themeElement.Bounds = mItemRectangle;
                    themeElement.State = ObjectState.Normal;
                    // Index 1 is the hover look, used only for enabled items; the same index later
                    // selects the text colour.
                    themeElement.ImageIndex = mHovering && !bDisabled ? 1 : 0;
                    ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeElement);
                }
            }

            Rectangle imgRect;
            Rectangle textRect;
            StringFormat sf = new StringFormat();
            sf.Trimming = StringTrimming.EllipsisCharacter;
            if (list)
            {
                // Row layout: a square image Height-4 px wide, inset 2 px, with the text 6 px to
                // its right. With an item at (0,0,200,40), the image is (2,2,36,36) and the text
                // starts at x 44 with width 200-38-6=156, or 136 when there is a sub-menu.
                int side = mItemRectangle.Height - 4;
                imgRect = new Rectangle(mItemRectangle.X + 2, mItemRectangle.Y + 2, side, side);
                textRect = new Rectangle(imgRect.Right + 6, mItemRectangle.Y, mItemRectangle.Right - imgRect.Right - 6 - (items.Count > 0 ? 20 : 0), mItemRectangle.Height);
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Center;
            }
            else
            {
                // Column layout: the image is centred horizontally 6 px below the top, and the
                // text sits 4 px under it with 2 px side margins. With width 100, an image of 48,
                // Y 0 and height 90, the image spans x 26 and y 6 to 54, and the text starts at y
                // 58 with height 90-54-6=30.
                imgRect = new Rectangle(mItemRectangle.X + (mItemRectangle.Width - imageSize) / 2, mItemRectangle.Y + 6, imageSize, imageSize);
                textRect = new Rectangle(mItemRectangle.X + 2, imgRect.Bottom + 4, mItemRectangle.Width - 4, mItemRectangle.Bottom - imgRect.Bottom - 6);
                sf.Alignment = StringAlignment.Center;
                sf.LineAlignment = StringAlignment.Near;
            }

            // A back item draws a 7x14 arrow centred in the image slot instead of any image.
            if (mIsBackMenuItem)
            {
                Rectangle r = new Rectangle(0, 0, 7, 14);
                r.X = imgRect.X + (imgRect.Width - r.Width) / 2;
                r.Y = imgRect.Y + (imgRect.Height - r.Height) / 2;
                DrawBackItemsArrow(g, r, mHovering, true);
            }
            else if (mImage != null)
            {
                // A disabled image is first scaled to the target size because
                // ControlPaint.DrawImageDisabled draws an image at its own size.
                Rectangle r = ImageText.RectangleImage(mImage, imgRect, ContentAlignment.MiddleCenter, 0);
                if (bDisabled)
                {
                    using (Bitmap scaled = new Bitmap(mImage, r.Size))
                        ControlPaint.DrawImageDisabled(g, scaled, r.X, r.Y, Color.Transparent);
                }
                else g.DrawImage(mImage, r);
            }
            else if (showInitialCap && !string.IsNullOrEmpty(mText))
            {
                // Without an image, the slot is filled with the colour
                // ListMenuMDI.GetInitialCapColor gives for the text. The first letter is drawn on
                // it in upper case, white and bold, with a font half the square's height in
                // pixels.
                using (SolidBrush b = new SolidBrush(ListMenuMDI.GetInitialCapColor(mText)))
                    g.FillRectangle(b, imgRect);
                using (StringFormat sfCap = new StringFormat())
                using (Font capFont = new Font(fnt.FontFamily, imgRect.Height / 2f, FontStyle.Bold, GraphicsUnit.Pixel))
                {
                    sfCap.Alignment = StringAlignment.Center;
                    sfCap.LineAlignment = StringAlignment.Center;
                    g.DrawString(mText.Substring(0, 1).ToUpper(), capFont, Brushes.White, imgRect, sfCap);
                }
            }

            // The sub-menu arrow is drawn only in ListView mode, thin, 15 px from the right edge
            // and centred vertically.
            if (items.Count > 0 && list)
            {
                Rectangle r = new Rectangle(mItemRectangle.Right - 15, 0, 7, 14);
                r.Y = mItemRectangle.Y + (mItemRectangle.Height - r.Height) / 2;
                DrawNextItemsArrow(g, r, mHovering, false);
            }

            Color fore = themeElement != null ? themeElement.GetStateColor(themeElement.ImageIndex).ForeColor : Color.Black;
            // Gray text for disabled items overrides the theme colour.
            if (bDisabled) fore = SystemColors.GrayText;
            using (SolidBrush b = new SolidBrush(fore))
                g.DrawString(mText, fnt, b, textRect, sf);
            sf.Dispose();
        }

        /// <summary>
        /// Freccia verso sinistra (ritorno al menù precedente)
        /// </summary>
        protected void DrawBackItemsArrow(Graphics g, Rectangle rect, bool hover, bool bold)
        {
            // Points bottom-right, middle-left and top-right make a '<' shape.
            DrawArrow(g, new Point[] { new Point(rect.Right, rect.Bottom), new Point(rect.Left, rect.Top + rect.Height / 2), new Point(rect.Right, rect.Top) }, hover, bold);
        }

        /// <summary>
        /// Freccia verso destra (l'elemento ha un sotto menù)
        /// </summary>
        protected void DrawNextItemsArrow(Graphics g, Rectangle rect, bool hover, bool bold)
        {
            // The mirrored points make a '>' shape.
            DrawArrow(g, new Point[] { new Point(rect.Left, rect.Bottom), new Point(rect.Right, rect.Top + rect.Height / 2), new Point(rect.Left, rect.Top) }, hover, bold);
        }

        /// <summary>
        /// Pen width is 4 for bold and 2 otherwise, with round caps and joins. Anti-aliasing is
        /// turned on only for these lines and then put back, so later drawing on g is unaffected.
        /// </summary>
        private void DrawArrow(Graphics g, Point[] points, bool hover, bool bold)
        {
            ListMenuMDI menu = mParent as ListMenuMDI;
            Color color = menu == null ? (hover ? Color.White : Color.DarkGray) : (hover ? menu.ArrowColorSelected : menu.ArrowColor);
            using (Pen pen = new Pen(color, bold ? 4 : 2))
            {
                pen.StartCap = LineCap.Round;
                pen.EndCap = LineCap.Round;
                pen.LineJoin = LineJoin.Round;
                SmoothingMode old = g.SmoothingMode;
                g.SmoothingMode = SmoothingMode.AntiAlias;
                g.DrawLines(pen, points);
                g.SmoothingMode = old;
            }
        }

        #endregion
    }
}
