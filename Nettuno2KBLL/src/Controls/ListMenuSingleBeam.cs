/*
 * Shows a single-beam depth reading as a list-menu item. The interpreter's depth-changed and
 * timeout events only ask the parent control to repaint; Draw then reads the interpreter's Depth
 * and IsDataTimeout to render a bold caption, a label and a large value, or a red message in their
 * place. UpdateNmea can be called again to switch interpreters, and it unhooks the previous one
 * first. The item rectangle is never allowed below 60 pixels in height.
 */
using System;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.GPS.Beam;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.GeoData;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Utils.Drawing;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Controls
{
  public class ListMenuSingleBeam : ListMenuItemMDI
  {
    /// <summary>
    /// Set by the constructor through UpdateNmea and replaced by later UpdateNmea calls.
    /// </summary>
    SingleBeamInterpreter _Interpreter = null;

    public ListMenuSingleBeam(SingleBeamInterpreter interpreter)
    {
      UpdateNmea(interpreter);
    }
    /// <summary>
    /// Aggiorna l'oggetto NMEA
    /// </summary>
    public void UpdateNmea(SingleBeamInterpreter interpreter)
    {
      // Detaching first stops a previous interpreter from repainting this item, and keeps a
      // repeated call with the same interpreter from registering each handler twice.
      RemoveNmeaEvent();
      _Interpreter = interpreter;
      _Interpreter.DepthChanged += new EventHandler<DistanceEventArgs>(SingleBeamSensor_DepthChanged);
      _Interpreter.DataTimeout += new EventHandler(_Interpreter_DataTimeout);
    }

    private void _Interpreter_DataTimeout(object sender, EventArgs e)
    {
      // Interpreter events may arrive off the UI thread, so the repaint is marshalled to the
      // parent control; with no parent, or no parent window handle, there is nothing to repaint.
      if (Parent != null && Parent.IsHandleCreated) Parent.BeginInvoke(new MethodInvoker(delegate() { Parent.Refresh(); }));
    }

    void SingleBeamSensor_DepthChanged(object sender, DistanceEventArgs e)
    {
      // The event only triggers a repaint; the new value is read from Interpreter.Depth in Draw,
      // not from the event arguments.
      if (Parent != null && Parent.IsHandleCreated) Parent.BeginInvoke(new MethodInvoker(delegate() { Parent.Refresh(); }));
    }

    public SingleBeamInterpreter Interpreter
    {
      get { return _Interpreter; }
    }

    void RemoveNmeaEvent()
    {
      if (_Interpreter == null) return;
      // C# removes a delegate that matches by target and method, so a newly built delegate unhooks
      // the one added in UpdateNmea.
      _Interpreter.DepthChanged -= new EventHandler<DistanceEventArgs>(SingleBeamSensor_DepthChanged);
      _Interpreter.DataTimeout -= new EventHandler(_Interpreter_DataTimeout);
    }

    public override Rectangle ItemRectangle
    {
      get
      {
        return base.ItemRectangle;
      }
      set
      {
        // Gives room for the caption, the label 18 pixels down and the large value; a
        // 40-pixel-high rectangle becomes 60 high, keeping its position and width.
        if (value.Height < 60) value.Height = 60;
        base.ItemRectangle = value;
      }
    }

    public override void Draw(Graphics g, bool showInitialCap)
    {
      using (GraphicsCache cache = new GraphicsCache(g))
      {
        // Square icon area inset 2 pixels, with side equal to the item height minus 4; a 60-high
        // item gives a 56x56 square.
        Rectangle boundsIcon = new Rectangle(mItemRectangle.X + 2, mItemRectangle.Y + 2, mItemRectangle.Height - 4, mItemRectangle.Height - 4);

        if (themeElement != null) // Se non mi sono passati il themelElement non disegno niente
        {
          themeElement.Bounds = mItemRectangle;
          themeElement.State = it.Soldevia.FX.Utils.Drawing.ObjectState.Normal;
          // Image index 1 marks a hovered, enabled item; 0 is every other case.
          if (Hovering && !Disabled) themeElement.ImageIndex = 1;
          else themeElement.ImageIndex = 0;

          ObjectPainter.DrawObject(cache, ThemeElementPainter.Default, themeElement);
        }

        if (IsBackMenuItem)
        {
          Rectangle boundsArrow = new Rectangle();
          boundsArrow.Height = 14;
          boundsArrow.Width = boundsArrow.Height / 2;
          // The 14x7 arrow is centred vertically in the item and horizontally in the icon square;
          // with height 60 it sits 23 pixels below the top.
          boundsArrow.Y = mItemRectangle.Top + (mItemRectangle.Height - boundsArrow.Height) / 2;
          boundsArrow.X = boundsIcon.X + (boundsIcon.Width - boundsArrow.Width) / 2;
          DrawBackItemsArrow(g, boundsArrow, Hovering, true);
        }
        else
        {
          // Disegno icona
          if (mImage != null)
          {
            if (bDisabled)
            {
              ControlPaint.DrawImageDisabled(g, mImage, boundsIcon.X, boundsIcon.Y, Color.Transparent);
            }
            else
            {
              Rectangle imageRect = boundsIcon;
              // Non-square images are scaled to fit the square and centred on the short side: a
              // 100x50 image in a 56x56 square gets scale 0.56, height 28, and moves down
              // (56-28)/2 = 14.
              if (mImage.Width != mImage.Height)
              {
                if (mImage.Width > mImage.Height)
                {
                  double scale = ((double)boundsIcon.Width) / mImage.Width;
                  imageRect.Y += (int)(boundsIcon.Height - mImage.Height * scale) / 2;
                  imageRect.Height = (int)(mImage.Height * scale);
                }
                else
                {
                  double scale = ((double)boundsIcon.Height) / mImage.Height;
                  imageRect.X += (int)(boundsIcon.Width - mImage.Width * scale) / 2;
                  imageRect.Width = (int)(mImage.Width * scale);
                }
              }
              g.DrawImage(mImage, imageRect);
            }
          }
        }
        // Disegno freccia aprire
        Rectangle boundsNextArrow = new Rectangle();
        // The opening arrow is drawn only when the item has child items, 8 pixels in from the
        // right edge.
        if (items.Count > 0)
        {
          boundsNextArrow.Height = 14;
          boundsNextArrow.Width = boundsNextArrow.Height / 2;
          boundsNextArrow.Y = mItemRectangle.Top + (mItemRectangle.Height - boundsNextArrow.Height) / 2;
          boundsNextArrow.X = mItemRectangle.Right - 8 - boundsNextArrow.Width;
          DrawNextItemsArrow(g, boundsNextArrow, Hovering, false);
        }

        // Stampo Etichetta
        Rectangle boundsText = new Rectangle(2, boundsIcon.Y, mItemRectangle.Width - 2, boundsIcon.Height);
        StringFormat sf = new StringFormat();
        sf.Trimming = StringTrimming.EllipsisCharacter;
        sf.FormatFlags = StringFormatFlags.LineLimit;
        sf.Alignment = StringAlignment.Near;
        sf.LineAlignment = StringAlignment.Near;
        
        SolidBrush textBrush;
        // Text takes the grandparent control's fore colour, or dark gray when there is none.
        if (Parent != null && Parent.Parent != null) textBrush = new SolidBrush(Parent.Parent.ForeColor);
        else textBrush = new SolidBrush(Color.DarkGray);

        Font fontCaption = new Font(fnt.FontFamily, fnt.Size, FontStyle.Bold);
        g.DrawString("Single Beam", fontCaption, textBrush, boundsText, sf);

        // Label band 80 wide and 18 pixels below the icon top, right-aligned so it ends just
        // before the value column at x 86.
        boundsText = new Rectangle(2, boundsIcon.Y + 18, 80, boundsIcon.Height - 18);
        sf.Alignment = StringAlignment.Far;
        sf.LineAlignment = StringAlignment.Center;
        
        // Se c'è un errore di devce visualizzo la stringa Small con valore NESSUN SEGNALE
        if (_Interpreter != null && _Interpreter.Device != null && _Interpreter.IsDataTimeout)
        {
          sf.Alignment = StringAlignment.Near;
          sf.LineAlignment = StringAlignment.Near;
          boundsText = new Rectangle(2, boundsIcon.Y + 26, mItemRectangle.Width - 2, boundsIcon.Height - 26);

          g.DrawString(LanguageStrings.ListMenuSingleBeam_Text1, fnt, Brushes.Red, boundsText, sf);
          sf.Dispose();
          textBrush.Dispose();
          fontCaption.Dispose();
          return;
        }

        String text = "Profondità";
        g.DrawString(LanguageStrings.ListMenuSingleBeam_Text2, fnt, textBrush, boundsText, sf);

        // From here the value text uses the theme element's fore colour when one is given.
        if (themeElement != null)
        {
          textBrush.Dispose();
          textBrush = new SolidBrush(themeElement.Color.ForeColor);
        }

        boundsText = new Rectangle(86, boundsIcon.Y + 18, mItemRectangle.Width - 86, boundsIcon.Height - 18);
        text = "{0}";
         sf.Alignment = StringAlignment.Near;
        text = String.Format(text, _Interpreter.Depth.ToString());
        fontCaption.Dispose();
        // The value is drawn bold and 13 points larger than the base font.
        fontCaption = new Font(fnt.FontFamily, fnt.Size + 13, FontStyle.Bold);

        g.DrawString(text, fontCaption, textBrush, boundsText, sf);

        // Only the objects created in this call are disposed; fnt and the theme element are left
        // alone.
        sf.Dispose();
        textBrush.Dispose();
        fontCaption.Dispose();
      }
    }

  }
}
