/*
 * Draws a menu item that shows gyro pitch, roll and heading, and repaints its parent when those
 * values change. The constructor hands Main.GyroSensor to UpdateNmea, which subscribes handlers to
 * Main's pitch, roll and heading events and to the gyro's data timeout. Each handler posts a
 * Refresh to the parent's thread. Draw paints the theme background, a back arrow or the item
 * image, and a next arrow when child items exist. It then writes a bold title and either a red
 * message when no gyro data is available or three labels with their values in a larger bold font.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Globalization;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Utils;

namespace Nettuno2KBLL.Controls {
    public class ListMenuGyro : ListMenuItemMDI {
        /// <summary>
        /// Gyro whose DataTimeout event this item listens to. Draw reads it only to decide whether
        /// to show the no-data message; the numbers shown come from Main.GyroSensor.
        /// </summary>
        private it.Soldevia.FX.GPS.Gyro.GyroInterpreter _Gyro;
        public ListMenuGyro() {
            // Subscribing here means the item starts repainting as soon as Main raises a change.
            UpdateNmea(Main.GyroSensor);
        }
        /// <summary>
        /// Unsubscribes before subscribing, so calling this again leaves one handler per event. The
        /// timeout handler is removed from the previous gyro before _Gyro moves on, but removal
        /// runs after the assignment, so it acts on the new gyro; gyro may be null.
        /// </summary>
        public void UpdateNmea(it.Soldevia.FX.GPS.Gyro.GyroInterpreter gyro) {
            _Gyro = gyro;
            RemoveNmeaEvent();
            Main.RollChanged += new EventHandler(Main_PitchRollHeadingChanged);
            Main.HeadingChanged += new EventHandler(Main_PitchRollHeadingChanged);
            Main.PitchChanged += new EventHandler(Main_PitchRollHeadingChanged);
            if (_Gyro != null) _Gyro.DataTimeout += new EventHandler(_Gyro_DataTimeout);
        }
        private void _Gyro_DataTimeout(object sender, EventArgs e) {
            // BeginInvoke queues the refresh on the thread that owns the parent's handle,
            // whichever thread raises the event. The call is skipped until that handle exists,
            // because BeginInvoke cannot be used without one.
            if (Parent != null && Parent.IsHandleCreated) Parent.BeginInvoke(new MethodInvoker(delegate() { Parent.Refresh(); }));
        }
        private void Main_PitchRollHeadingChanged(object sender, EventArgs e) {
            // One handler serves all three Main events and makes the same repaint request as the
            // timeout handler.
            if (Parent != null && Parent.IsHandleCreated) Parent.BeginInvoke(new MethodInvoker(delegate() { Parent.Refresh(); }));
        }
        private void RemoveNmeaEvent() {
            // Removing with a freshly built delegate works because delegates with the same target
            // and method compare equal. Removing a handler that was never added leaves the event
            // unchanged.
            Main.RollChanged -= new EventHandler(Main_PitchRollHeadingChanged);
            Main.HeadingChanged -= new EventHandler(Main_PitchRollHeadingChanged);
            Main.PitchChanged -= new EventHandler(Main_PitchRollHeadingChanged);
            if (_Gyro != null) {
                _Gyro.DataTimeout -= new EventHandler(_Gyro_DataTimeout);
            }
        }
        public override Rectangle ItemRectangle {
            get {
                return base.ItemRectangle;
            }
            set {
                // Only the height is clamped before it is stored; position and width pass through.
                // For example, a 60-pixel-high rectangle becomes 100 high.
                if (value.Height < 100) value.Height = 100;
                base.ItemRectangle = value;
            }
        }
        public override void Draw(Graphics g, bool showInitialCap) {
            using (it.Soldevia.FX.Utils.Drawing.GraphicsCache cache =
                new it.Soldevia.FX.Utils.Drawing.GraphicsCache(g)) {
                // The square image area is inset 2 pixels and sized from the item height. A
                // 100-high item gives a 96×96 square at (X+2, Y+2).
                Rectangle imgRect = new Rectangle(mItemRectangle.X + 2, mItemRectangle.Y + 2,
                    mItemRectangle.Height - 4, mItemRectangle.Height - 4);
                if (themeElement != null) {
                    themeElement.Bounds = mItemRectangle;
                    themeElement.State = 0;
                    // Image index 1 is the hover look, used only for an enabled item.
                    if (Hovering && !Disabled) themeElement.ImageIndex = 1;
                    else themeElement.ImageIndex = 0;

                    it.Soldevia.FX.Utils.Drawing.ObjectPainter.DrawObject(cache,
                        it.Soldevia.FX.Themes.Painter.ThemeElementPainter.Default, themeElement);
                }

                // Back item
                if (IsBackMenuItem) {
                    Rectangle arrowRectangle = new Rectangle();
                    arrowRectangle.Height = 14;
                    // The arrow is 7×14, centred vertically in the item and horizontally in the
                    // image square. With a 96-wide square, X is imgRect.X + 44.
                    arrowRectangle.Width = arrowRectangle.Height / 2;
                    arrowRectangle.Y = mItemRectangle.Top +
                    (mItemRectangle.Height - arrowRectangle.Height) / 2;
                    arrowRectangle.X = imgRect.X + (imgRect.Width - arrowRectangle.Width) / 2;
                    DrawBackItemsArrow(g, arrowRectangle, Hovering, false);
                }
                else {
                    if (mImage != null) {
                        if (bDisabled) {
                            // A disabled image is drawn at its natural size from the square's
                            // top-left corner, without the aspect fitting below.
                            ControlPaint.DrawImageDisabled(g, mImage, imgRect.X,
                                imgRect.Y, Color.Transparent);
                        }
                        else {
                            Rectangle rctImg = imgRect;
                            // A non-square image is fitted by its longer side and centred on the
                            // other. A 200×100 image in a 96 square gives ratio 0.48, height 48
                            // and a Y offset of (96 - 48) / 2 = 24.
                            if (mImage.Width != mImage.Height) {
                                if (mImage.Width > mImage.Height) {
                                    double ratio = (double)imgRect.Width /
                                        (double)mImage.Width;
                                    rctImg.Y += (int)(imgRect.Height
                                        - (mImage.Height * ratio)) / 2;
                                    rctImg.Height = (int)(mImage.Height * ratio);
                                }
                                else {
                                    double ratio = (double)imgRect.Height /
                                        (double)mImage.Height;
                                    rctImg.X += (int)(imgRect.Width
                                        - (mImage.Width * ratio)) / 2;
                                    rctImg.Width = (int)(mImage.Width * ratio);
                                }
                            }
                            g.DrawImage(mImage, rctImg);
                        }
                    }
                }
                // Next Items
                Rectangle nextItem = new Rectangle();
                if (items.Count > 0) {
                    nextItem.Height = 14;
                    nextItem.Width = nextItem.Height / 2;
                    nextItem.Y = mItemRectangle.Top +
                        (mItemRectangle.Height - nextItem.Height) / 2;
                    // The next arrow sits 8 pixels in from the item's right edge, vertically
                    // centred like the back arrow.
                    nextItem.X = mItemRectangle.Right - 8 - nextItem.Width;
                    DrawNextItemsArrow(g, nextItem, Hovering, false);
                }
                Rectangle textRect = new Rectangle(2, imgRect.Y, mItemRectangle.Width - 2,
                    imgRect.Height);
                StringFormat centeredText = new StringFormat();
                centeredText.Trimming = StringTrimming.EllipsisCharacter;
                centeredText.FormatFlags = StringFormatFlags.LineLimit;
                centeredText.Alignment = StringAlignment.Near;
                centeredText.LineAlignment = StringAlignment.Near;
                Brush txtFore;
                // The text colour comes from the grandparent control's ForeColor when there is
                // one, and dark gray otherwise.
                if (Parent != null && Parent.Parent != null) txtFore = new SolidBrush(Parent.Parent.ForeColor);
                else txtFore = new SolidBrush(Color.DarkGray);
                Font boldFont = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold);
                g.DrawString(Nettuno2KBLL.Language.LanguageStrings.ListMenuGyro_Text1, boldFont, txtFore,
                    textRect, centeredText);
                // The label column is 60 wide, starts 24 below the image top and is right-aligned
                // so labels end next to the values.
                textRect = new Rectangle(2, imgRect.Y + 24, 60, imgRect.Height - 30);
                centeredText.Alignment = StringAlignment.Far;
                centeredText.LineAlignment = StringAlignment.Center;
                // No data means there is no gyro, or the gyro has no device and has timed out. The
                // using statement covers only the cache, so the format, brush and font are
                // disposed by hand before the early return.
                if (_Gyro == null || (_Gyro.Device == null && _Gyro.IsDataTimeout)) {
                    centeredText.Alignment = StringAlignment.Near;
                    centeredText.LineAlignment = StringAlignment.Near;
                    textRect = new Rectangle(2, imgRect.Y + 26, mItemRectangle.Width - 2, imgRect.Height - 26);
                    g.DrawString(Nettuno2KBLL.Language.LanguageStrings.ListMenuGyro_Text2, fnt,
                        Brushes.Red, textRect, centeredText);
                    centeredText.Dispose();
                    txtFore.Dispose();
                    boldFont.Dispose();
                    return;
                }
                string txt = "Pitch\r\nRoll\n\rHeading";
                txt = "Pitch";
                // All three labels share one rectangle; Near, Center and Far line alignment place
                // them at its top, middle and bottom.
                centeredText.LineAlignment = StringAlignment.Near;
                g.DrawString(txt, fnt, txtFore, textRect, centeredText);
                txt = "Roll";
                centeredText.LineAlignment = StringAlignment.Center;
                g.DrawString(txt, fnt, txtFore, textRect, centeredText);
                txt = "Heading";
                centeredText.LineAlignment = StringAlignment.Far;
                g.DrawString(txt, fnt, txtFore, textRect, centeredText);
                // Uses the theme colour when themeElement is set; otherwise the label brush is kept.
                if (themeElement != null) {
                    txtFore.Dispose();
                    txtFore = new SolidBrush(themeElement.Color.ForeColor);
                }
                // The value column runs from X 76 to the item's right edge, starting 18 below the
                // image top. It uses a font 6 larger than the label font, so its Near/Center/Far
                // rows line up roughly with the labels.
                textRect = new Rectangle(76, imgRect.Y + 18, mItemRectangle.Width - 76, imgRect.Height - 18);
                txt = "{0} °\r\n{1} °\n\r{2} °";
                centeredText.Alignment = StringAlignment.Near;
                boldFont.Dispose();
                boldFont = new Font(fnt.FontFamily, fnt.Size + 6, FontStyle.Bold);
                if (Main.GyroSensor != null) {
                    centeredText.LineAlignment = StringAlignment.Near;
                    // The "N" format uses the current culture's number pattern. For example, 12.5
                    // prints as "12.50 °" in en-US.
                    g.DrawString(Main.GyroSensor.Pitch.DecimalDegrees.ToString("N", CultureInfo.CurrentCulture) + " °",
                        boldFont, txtFore, textRect, centeredText);
                    centeredText.LineAlignment = StringAlignment.Center;
                    g.DrawString(Main.GyroSensor.Roll.DecimalDegrees.ToString("N", CultureInfo.CurrentCulture) + " °",
                        boldFont, txtFore, textRect, centeredText);
                    centeredText.LineAlignment = StringAlignment.Far;
                    g.DrawString(Main.GyroSensor.Heading.DecimalDegrees.ToString("N", CultureInfo.CurrentCulture) + " °",
                        boldFont, txtFore, textRect, centeredText);
                } else {
                    // When Main.GyroSensor is null, dashes fill the same three positions.
                    centeredText.LineAlignment = StringAlignment.Near;
                    g.DrawString("----",
                    boldFont, txtFore, textRect, centeredText);
                    centeredText.LineAlignment = StringAlignment.Center;
                    g.DrawString("----",
                        boldFont, txtFore, textRect, centeredText);
                    centeredText.LineAlignment = StringAlignment.Far;
                    g.DrawString("----",
                        boldFont, txtFore, textRect, centeredText);
                }

                // These objects were created during this call and belong to it; the cache is
                // released by the using block.
                centeredText.Dispose();
                txtFore.Dispose();
                boldFont.Dispose();
            }
        }
    }
}
