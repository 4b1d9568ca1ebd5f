/*
 * Draws a themed progress bar: a theme chunk element whose width is ProgressValue percent of
 * ContentRectangle, optionally overlaid with centered percentage text. CalculateChunkRect
 * recomputes the chunk's bounds whenever the value, size or padding changes, and again just before
 * painting, so the drawn width follows the current value. When UseDefaultHeight is on, the height
 * is pinned to ThemeManager.DefaultControlHeight on every resize.
 */
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.ComponentModel;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Themes.Controls;

namespace it.Soldevia.FX.Windows.Forms
{
    [ToolboxItem(true)]
    public class ThmProgressBar : BaseControlTheme
    {
        /// <summary>
        /// Theme element looked up in the constructor; it can be null, and every use checks for
        /// that before touching Bounds.
        /// </summary>
        private ThemeElement    themeChunck;

        /// <summary>
        /// Key used to fetch the chunk element from base.Theme.
        /// </summary>
        private string          ProgressBarChunck       = "ProgressBarChunk";
        /// <summary>
        /// Kept within 0..100 by the ProgressValue setter.
        /// </summary>
        private int             mProgressValue          = 0; 
        private bool            mUseDefaultHeight       = true;
        private bool            _showText               = true;

        public ThmProgressBar() : base("ProgressBar")
        {
            // Standard click handling is turned off, and TabStop is set to false below, so the bar
            // is display-only and Tab navigation skips it.
            base.SetStyle(ControlStyles.StandardClick, false);
            base.SetStyle(ControlStyles.UserMouse 
                        | ControlStyles.SupportsTransparentBackColor
                        | ControlStyles.AllPaintingInWmPaint, true);
                            
            base.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);

            themeChunck         = base.Theme[ProgressBarChunck];

            base.TabStop        = false;
        }

        #region Proprietà
        
        [Category("Appearance")]
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool UseDefaultHeight
        {
            get { return mUseDefaultHeight; }
            set {
                mUseDefaultHeight   = value;
                // Applies the change at once; turning the flag off leaves the current height as it
                // is.
                ResizeDefault();
            }
        }

        private void ResizeDefault()
        {
            if (mUseDefaultHeight)      base.Height = ThemeManager.DefaultControlHeight;
        }

        [Browsable(true)]
        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        override public string Text
        {
          get { return base.Text; }
          set {
              base.Text = value;
              // Repaints so a new caption appears in front of the percentage.
              base.Invalidate();
          }
        }

        [Category("Appearance")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [Browsable(true)]
        public bool ShowText
        {
            get { return _showText;}
            set {
                _showText   = value;
                Invalidate();
            }
        }

        /// <summary>Draws the content.</summary>
        public override void DrawContent(PaintEventArgs e)
        {
            // The width test uses the bounds from the last CalculateChunkRect, which the value
            // setter and resize keep current; at value 0 the width is 0 and no chunk is drawn.
            if (themeChunck != null)
            {
                if (themeChunck.Bounds.Width > 0)
                {
                    CalculateChunkRect();
                    using (GraphicsCache cache = new GraphicsCache(e))
                    {
                        ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeChunck);
                    }
                }
            }

            // Text is hidden at 0 percent. With value 45 and Text "Upload" the string is "Upload
            // 45 %"; with empty Text it is "45 %".
            if (_showText && mProgressValue > 0)
            {
                string             sText        = mProgressValue.ToString() + " %";
                if (Text != null && Text.Length>0)
                    sText = Text + " "+sText;

                StringFormat       format       = StringFormat.GenericDefault;
                // Centers the string both horizontally and vertically within ContentRectangle.
                Utilities.ApplyContentAlignmentToStringFormat(ContentAlignment.MiddleCenter, format);

                Rectangle          r            = ContentRectangle;
                RectangleF         textRect     = new RectangleF(r.X, r.Y, r.Width, r.Height);
                SizeF              check        = new SizeF(r.Width, r.Height);
                SizeF              textSize     = e.Graphics.MeasureString(sText, this.Font, check, format);

                e.Graphics.DrawString(sText, this.Font, new SolidBrush(this.ForeColor), textRect, format);
            }
        }


        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        [DefaultValue(0)]
        [Browsable(true)]
        public int ProgressValue
        {
            get { return mProgressValue; }
            set {
                mProgressValue      = value;
                // Clamps out-of-range input: 150 becomes 100 and -5 becomes 0.
                if (mProgressValue > 100)                   mProgressValue = 100;
                if (mProgressValue < 0)                     mProgressValue = 0;

                // Bounds are updated before invalidating so the next paint uses the new width.
                CalculateChunkRect();
                Invalidate();
            }
        }
        #endregion

        protected override void OnResize(System.EventArgs e)
        {
            base.OnResize(e);

            // Re-pins the height after each resize, so while the flag is on any other height set
            // on the control is undone.
            if (mUseDefaultHeight)      base.Height   = ThemeManager.DefaultControlHeight;

            CalculateChunkRect();
        }

        protected override void OnPaddingChanged(System.EventArgs e)
        {
            base.OnPaddingChanged(e);
            CalculateChunkRect();
        }

        /// <summary>Calcola la posizione e la larghezza del riquadrino</summary>
        private void CalculateChunkRect()
        {
            Rectangle   r       = ContentRectangle;
            
            // Below 100 the width is scaled and truncated: 37 on a 200-pixel area gives 74, and 33
            // on 150 pixels gives 49.5, cut to 49; at 100 the full width is kept.
            if (mProgressValue < 100)
            {
                double dW       = mProgressValue;
                dW              /= 100.0;
                r.Width         = (int)(dW * r.Width);
            }

            if (themeChunck != null)     themeChunck.Bounds = r;
        }
    }
}
