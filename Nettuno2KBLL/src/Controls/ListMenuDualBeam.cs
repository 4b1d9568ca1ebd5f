/*
 * Shows a dual-beam sensor's readings as one item of a menu list. It subscribes to a
 * DualBeamInterpreter's DepthChanged and DataTimeout events and turns each one into a repaint of
 * the parent control on the UI thread. Draw paints, in order, the theme background, a back arrow
 * or the item image, a forward arrow when the item has children, and a bold title. It then draws
 * either a red timeout message or the two depth rows, each read from the interpreter at paint
 * time. UpdateNmea is the single place where the interpreter is set, so handlers always follow the
 * current instance.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using System.Drawing.Design;
using System.Drawing;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.GPS.Beam;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Controls
{
    /// <summary>
    /// ListMenuItem per l'interpretazione dei dati seriali di un Dual Beam Sensor
    /// </summary>
    public class ListMenuDualBeam : ListMenuItemMDI
    {
        /// <summary>
        /// Interpreter whose events are subscribed and whose Depth, Depth2 and timeout state Draw
        /// reads; it is replaced only through UpdateNmea.
        /// </summary>
        DualBeamInterpreter _Interpreter;

        /// <summary>
        /// The field is still null here, so the removal step inside UpdateNmea returns at once and
        /// only the subscription runs.
        /// </summary>
        public ListMenuDualBeam(DualBeamInterpreter interpreter)
        {
            UpdateNmea(interpreter);
        }

        public void UpdateNmea(DualBeamInterpreter interpreter)
        {
            // Handlers are detached from the old interpreter before the field is overwritten;
            // otherwise it would keep the item alive and keep requesting repaints, and passing the
            // same instance again would subscribe twice.
            RemoveNmeaEvent();

            _Interpreter = interpreter;

            // Subscribing needs a non-null interpreter.
            _Interpreter.DepthChanged += new EventHandler<it.Soldevia.FX.Geo.GeoData.DistanceEventArgs>(SingleBeamSensor_DepthChanged);
            _Interpreter.DataTimeout += new EventHandler(_Interpreter_DataTimeout);
        }

        void _Interpreter_DataTimeout(object sender, EventArgs e)
        {
            // Events arrive on the sensor thread. The repaint is marshalled to the UI thread and
            // dropped while the item has no parent or the parent has no window handle yet.
            if (Parent == null || !Parent.IsHandleCreated) return;

            // BeginInvoke queues the repaint without blocking the sensor thread; the whole parent
            // is refreshed, not just this item's rectangle.
            Parent.BeginInvoke(new MethodInvoker(()=>{ Parent.Refresh();}));
        }

        /// <summary>
        /// The event's distance value is not used; the handler only forces a repaint, and Draw then
        /// reads the current values from the interpreter.
        /// </summary>
        void SingleBeamSensor_DepthChanged(object sender, it.Soldevia.FX.Geo.GeoData.DistanceEventArgs e)
        {
            if (Parent == null || !Parent.IsHandleCreated) return;

            // Same marshalling and guard as the timeout handler.
            Parent.BeginInvoke(new MethodInvoker(() => { Parent.Refresh(); })); 
        }

        /// <summary>
        /// Read-only, so a new interpreter must go through UpdateNmea to move the event
        /// subscriptions with it.
        /// </summary>
        public DualBeamInterpreter Interpreter
        {
            get { return _Interpreter; }
        }

        private void RemoveNmeaEvent()
        {
            // Nothing to detach before the first interpreter is set.
            if (_Interpreter == null)return;

            // Removing a newly created delegate works because delegates compare equal by target
            // and method.
            _Interpreter.DepthChanged -= new EventHandler<it.Soldevia.FX.Geo.GeoData.DistanceEventArgs>(SingleBeamSensor_DepthChanged);
            _Interpreter.DataTimeout -= new EventHandler(_Interpreter_DataTimeout);
        }

        public override Rectangle ItemRectangle
        {
            get {
                return base.ItemRectangle;
            }
            set
            {
                // Enforces a minimum height of 110 so both depth rows fit. Drawing starts at Y+2
                // and the second row ends 58+40 pixels lower, at Y+100. A request of 80 becomes
                // 110; a request of 120 is kept.
                if (value.Height<110)value.Height = 110;
                base.ItemRectangle = value;
            }
        }
        public override void Draw(Graphics g, bool showInitialCap)
        {
            using (GraphicsCache gp = new GraphicsCache(g))
            {
                // Square image box inset by 2 pixels with side Height-4; at the minimum height it
                // is 106×106. The text rows below are positioned relative to its Y.
                Rectangle imgRect = new Rectangle(mItemRectangle.X + 2, mItemRectangle.Y + 2, mItemRectangle.Height - 4, mItemRectangle.Height - 4);



                
                if (themeElement != null)
                {
                    themeElement.Bounds = mItemRectangle;
                    themeElement.State = ObjectState.Normal;

                    // Image index 1 is the hover look, used only while the item is enabled.
                    if (Hovering && !Disabled) 
                        themeElement.ImageIndex = 1;
                    else
                        themeElement.ImageIndex = 0;

                    ObjectPainter.DrawObject(gp, it.Soldevia.FX.Themes.Painter.ThemeElementPainter.Default, themeElement);
                }
                if (IsBackMenuItem)
                { 
                    //-- Disegna la freccia a sinistra per chiudere gli item lista menu -------
                    Rectangle rect = new Rectangle();
                    rect.Height = 14;
                    // The back arrow is 7×14, centred vertically in the item and horizontally in
                    // the image box.
                    rect.Width = rect.Height / 2;
                    rect.Y = (mItemRectangle.Top) + (mItemRectangle.Height - rect.Height) / 2;
                    rect.X = imgRect.X + (imgRect.Width - rect.Width) / 2;


                    DrawBackItemsArrow(g, rect, Hovering, true);
                }
                else
                { //-- altrimenti se è presente disegna l'immagine dell'elemento nel riquadro di sinistra ---
                    if (mImage != null)
                    {
                        // A disabled image is drawn at its own size from the box's top-left
                        // corner, without the aspect fitting below.
                        if (bDisabled)
                        {
                            ControlPaint.DrawImageDisabled(g, mImage, imgRect.X, imgRect.Y, Color.Transparent);
                        }
                        else
                        {
                            Rectangle rImg = imgRect;
                            // Non-square images are scaled to fit the box while keeping their
                            // proportions, then centred on the short side. With a 106 box and a
                            // 200×100 image, Ratio is 0.53, so the height is 53 and Y moves by
                            // (106-53)/2 = 26.
                            if (mImage.Width != mImage.Height)
                            {
                                if (mImage.Width > mImage.Height)
                                {
                                    double Ratio = (double)imgRect.Width / (double)mImage.Width;
                                    // The cast binds before the division, so the offset uses
                                    // integer division and rounds down.
                                    rImg.Y += (int)(imgRect.Height - mImage.Height * Ratio) / 2;
                                    rImg.Height = (int)(mImage.Height * Ratio);
                                }
                                else
                                {
                                    double Ratio = (double)imgRect.Height / (double)mImage.Height;
                                    rImg.X += (int)(imgRect.Width - mImage.Width * Ratio) / 2;
                                    rImg.Width = (int)(mImage.Width * Ratio);
                                }
                            }

                            g.DrawImage(mImage, rImg);
                        }
                    }
                }

                //-- Disegna la freccia a destra per indicare la presenza di item ---
                Rectangle arrowRect = new Rectangle();
                // The forward arrow is drawn only when the item has sub-items, 8 pixels in from
                // the right edge and centred vertically.
                if (items.Count > 0)
                {
                    arrowRect.Height = 14;
                    arrowRect.Width = arrowRect.Height / 2;

                    arrowRect.Y = (mItemRectangle.Top) + (mItemRectangle.Height - arrowRect.Height) / 2;
                    arrowRect.X = mItemRectangle.Right - 8 - arrowRect.Width;

                    DrawNextItemsArrow(g, arrowRect, Hovering, false);
                }

                // One StringFormat is reused for every string; its alignments are changed before
                // each DrawString, so their order matters.
                StringFormat sf = new StringFormat();//Direzione del testo e delle linee
                sf.Trimming = StringTrimming.EllipsisCharacter;
                sf.FormatFlags = StringFormatFlags.LineLimit;
                sf.Alignment = StringAlignment.Near;
                sf.LineAlignment = StringAlignment.Near;
                //-- Disegna il nome dell'impostazione ----------------------************----------
                Rectangle descRect = new Rectangle(2, imgRect.Y, mItemRectangle.Width - 2, imgRect.Height);

                SolidBrush sb;
                // Label colour comes from the grandparent control's ForeColor, falling back to
                // DarkGray when that chain is incomplete.
                if (Parent != null && Parent.Parent != null) sb = new SolidBrush(Parent.Parent.ForeColor);
                else sb = new SolidBrush(Color.DarkGray);



                // Bold copy of the item font for the title; it is replaced later, and every exit
                // path disposes it.
                Font tmpFnt = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold);
                g.DrawString("Dual Beam", tmpFnt, sb, descRect, sf);

                // Label column for row 1: 80 pixels wide and 18 below the top of the image box.
                descRect = new Rectangle(2, imgRect.Y+18, 80, imgRect.Height - 18);
                sf.Alignment = StringAlignment.Far;
                sf.LineAlignment = StringAlignment.Center;

                //Se sono in Timeout, scrive il messaggio e lo termina qui
                if (_Interpreter != null && _Interpreter.Device != null && _Interpreter.IsDataTimeout)
                {
                    // Timeout branch: the message goes 26 pixels below the image box top, the
                    // brush, format and font are disposed, and the method returns before the depth
                    // rows. The check needs a non-null Device as well, so no timeout is shown
                    // without one.
                    sf.Alignment = StringAlignment.Near;
                    sf.LineAlignment = StringAlignment.Near;
                    descRect = new Rectangle(2, imgRect.Y + 26, mItemRectangle.Width - 2, imgRect.Height - 26);
                    using (SolidBrush redBrush = new SolidBrush(Color.Red))
                        g.DrawString(LanguageStrings.ListMenuSingleBeam_Text1, fnt, redBrush, descRect, sf);
                    sf.Dispose();
                    sb.Dispose();
                    tmpFnt.Dispose();
                    return;
                }



                string str;
                sf.LineAlignment = StringAlignment.Near;
                // Row 1 label is right-aligned in the 80-pixel column, so it ends next to the
                // value column at X 86.
                g.DrawString(LanguageStrings.ListMenuSingleBeam_Text2 + " 1", fnt, sb, descRect, sf);

                // The values use the theme element's fore colour when one is given, else the label
                // colour.
                Color valueColor = themeElement != null ? themeElement.Color.ForeColor : sb.Color;
                // From here on the label brush is swapped for the value colour. Each replaced
                // brush is disposed first.
                sb.Dispose();
                sb = new SolidBrush(valueColor);
                descRect = new Rectangle(86, imgRect.Y+18, mItemRectangle.Width - 86, 40);
                str = "{0}";
                sf.Alignment = StringAlignment.Near;
                // Double.Equals treats NaN as equal to NaN, so a missing depth shows " - " instead
                // of a number. This point requires a non-null interpreter.
                if (_Interpreter.Depth.Value.Equals(double.NaN))
                    str = string.Format(str, " - ");
                else
                    str = string.Format(str, _Interpreter.Depth.ToString());
                sb.Dispose();
                sb = new SolidBrush(valueColor);

                tmpFnt.Dispose();
                // Values use a bold font 11 points larger than the item font.
                tmpFnt = new Font(fnt.FontFamily, fnt.Size + 11f, FontStyle.Bold);
                g.DrawString(str, tmpFnt, sb, descRect, sf);


                sf.LineAlignment = StringAlignment.Near;


                sf.Alignment = StringAlignment.Far;
                sb.Dispose();
                if (Parent != null && Parent.Parent != null) sb = new SolidBrush(Parent.Parent.ForeColor);
                else sb = new SolidBrush(Color.DarkGray);
                
                // Row 2 sits 58 pixels below the image box top, 40 below row 1, with the same
                // 80-pixel label column.
                Rectangle descRect2 = new Rectangle(2, imgRect.Y + 58, 80, 40);
                g.DrawString(LanguageStrings.ListMenuSingleBeam_Text2 + " 2", fnt, sb, descRect2, sf);

                sb.Dispose();
                sb = new SolidBrush(valueColor);
                descRect = new Rectangle(86, imgRect.Y + 58, mItemRectangle.Width - 86, 40);
                str = "{0}";
                sf.Alignment = StringAlignment.Near;
                // Same NaN rule for the second beam.
                if (_Interpreter.Depth2.Value.Equals(double.NaN))
                    str = string.Format(str, " - ");
                else
                    str = string.Format(str, _Interpreter.Depth2.ToString());
                sb.Dispose();
                sb = new SolidBrush(valueColor);
                g.DrawString(str, tmpFnt, sb, descRect, sf);


                // The normal path ends by disposing the same three objects as the timeout path.
                sf.Dispose();
                sb.Dispose();
                tmpFnt.Dispose();

            }
        }
    }
}
