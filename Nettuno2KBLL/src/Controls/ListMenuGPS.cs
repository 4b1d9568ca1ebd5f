/*
 * Draws a GPS status entry in a list menu: a themed background, an icon or back arrow, a bold
 * title, and then either a red status message or four rows of position values. UpdateNmea swaps
 * the NMEA interpreter the item listens to, unhooking the old handlers before hooking position,
 * connection-lost, data-timeout and device-detection events. Each handler only queues a repaint of
 * the parent, and Draw then reads the current state from the interpreter, the device detector and
 * Main.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.GPS.Nmea;
using it.Soldevia.FX.Windows.Forms;
using System.Drawing;
using System.Globalization;
using it.Soldevia.FX.GPS;
using it.Soldevia.FX.Geo.Geometries;
using Nettuno2KBLL.Language;

namespace Nettuno2KBLL.Controls
{
  public class ListMenuGPS : ListMenuItemMDI
  {
    NmeaInterpreter _nmea;

    public ListMenuGPS(NmeaInterpreter nmea)
    {
      // The constructor delegates to UpdateNmea, so passing null gives an item with no event hooks
      // whose Draw shows a red status message.
      UpdateNmea(nmea);
    }

    public void UpdateNmea(NmeaInterpreter nmea)
    {
      // Unhooking first keeps handlers from being added twice when UpdateNmea is called again;
      // RemoveNmeaEvent does nothing while _nmea is still null.
      RemoveNmeaEvent();

      _nmea = nmea;
      if (_nmea == null) return;
      Main.PositionRecive += Main_PositionRecive;      
      _nmea.MeanDilutionOfPrecisionChanged += _nmea_MeanDilutionOfPrecisionChanged;
      _nmea.ConnectionLost += _nmea_ConnectionLost;
      _nmea.DataTimeout += _nmea_DataTimeout;
      Devices.DeviceDetectionStarted += Devices_DeviceDetectionStarted;
      Devices.DeviceDetectionCompleted += Devices_DeviceDetectionCompleted;
    }

    void _nmea_DataTimeout(object sender, EventArgs e)
    {
      // The Created check guards BeginInvoke, which needs a window handle; exceptions from the
      // queued repaint are swallowed.
      if (this.Parent != null && this.Parent.Created)
        this.Parent.BeginInvoke(new MethodInvoker(() =>
              {
                try
                {
                  this.Parent.Refresh();
                }
                catch
                {
                }
              }));
    }

    void Devices_DeviceDetectionCompleted(object sender, EventArgs e)
    {
      if (this.Parent != null && this.Parent.Created)
        this.Parent.BeginInvoke(new MethodInvoker(() =>
        {
          try
          {
            this.Parent.Refresh();
          }
          catch
          {
          }
        }));
    }

    void Devices_DeviceDetectionStarted(object sender, EventArgs e)
    {
      if (this.Parent != null && this.Parent.Created)
        this.Parent.BeginInvoke(new MethodInvoker(() =>
        {
          try
          {
            this.Parent.Refresh();
          }
          catch
          {
          }
        }));
    }

    void _nmea_ConnectionLost(object sender, it.Soldevia.FX.Geo.GeoData.ExceptionEventArgs e)
    {
      // Like the other handlers this also requires the parent window handle to exist, because
      // BeginInvoke throws when no handle has been created.
      if (this.Parent == null || !this.Parent.Created) return;
      this.Parent.BeginInvoke(new MethodInvoker(() =>
      {
        try
        {
          this.Parent.Refresh();
        }
        catch
        {
        }
      }));
    }

    void Main_PositionRecive(object sender, EventArgs e)
    {
      // Parent is copied to a local so the queued delegate repaints the control that was checked,
      // even if Parent changes first; this repaint has no try/catch around it.
      var parent = this.Parent;
      if (parent != null && parent.Created)
        parent.BeginInvoke(new MethodInvoker(() =>
        {
          parent.Refresh();
        }));
    }   

    void _nmea_MeanDilutionOfPrecisionChanged(object sender, DilutionOfPrecisionEventArgs e)
    {
    }

    /// <summary>
    /// Mirrors UpdateNmea's subscriptions one for one, so a hook added there needs a matching
    /// removal here.
    /// </summary>
    void RemoveNmeaEvent()
    {
      if (_nmea == null) return;
      Main.PositionRecive -= Main_PositionRecive;
      _nmea.MeanDilutionOfPrecisionChanged -= _nmea_MeanDilutionOfPrecisionChanged;
      _nmea.ConnectionLost -= _nmea_ConnectionLost;
      _nmea.DataTimeout -= _nmea_DataTimeout;
      Devices.DeviceDetectionStarted -= Devices_DeviceDetectionStarted;
      Devices.DeviceDetectionCompleted -= Devices_DeviceDetectionCompleted;
    }

    public override Rectangle ItemRectangle
    {
      get
      {
        return base.ItemRectangle;
      }
      set
      {
        // Enforces a minimum height of 95 pixels; e.g. a requested height of 60 becomes 95, which
        // gives Draw a 91-pixel icon square for its fixed text offsets.
        if (value.Height <95)
          value.Height = 95;
        base.ItemRectangle = value;
      }
    }

    public override void Draw(System.Drawing.Graphics g, bool showInitialCap)
    {
      using (it.Soldevia.FX.Utils.Drawing.GraphicsCache gc = new it.Soldevia.FX.Utils.Drawing.GraphicsCache(g))
      {
        const int arrowsize = 10;

        // The icon area is a square whose side is the item height minus 4, inset 2 pixels from the
        // top-left; the text rectangles below are laid out relative to its Y and height.
        System.Drawing.Rectangle rfill = new System.Drawing.Rectangle(
            mItemRectangle.X + 2,
            mItemRectangle.Y + 2,
            mItemRectangle.Height - 4,
            mItemRectangle.Height - 4);//size del rectangle di contenimento

        if (themeElement != null)
        {
          //disegna il menu
          themeElement.Bounds = mItemRectangle;
          themeElement.State = it.Soldevia.FX.Utils.Drawing.ObjectState.None;

          // Image index 1 is the hover look and 0 the normal one; a disabled item never gets the
          // hover image.
          if (Hovering && !Disabled)
            themeElement.ImageIndex = 1;
          else
            themeElement.ImageIndex = 0;

          it.Soldevia.FX.Utils.Drawing.ObjectPainter.DrawObject(gc, it.Soldevia.FX.Themes.Painter.ThemeElementPainter.Default, themeElement);
        }

        if (IsBackMenuItem)
        {
          Rectangle r = new Rectangle();
          r.Height = arrowsize + 4;
          r.Width = r.Height / 2;
          // The back arrow is 14 pixels tall and 7 wide, centred vertically in the item and
          // horizontally within the icon square.
          r.Y = mItemRectangle.Top + (mItemRectangle.Height - r.Height) / 2;
          r.X = rfill.X + (rfill.Width - r.Width) / 2;
          DrawBackItemsArrow(g, r, Hovering, false);
        }
        else
        {
          //disegna il bitmap
          if (mImage != null)
          {
            if (bDisabled)
            {
              ControlPaint.DrawImageDisabled(g, mImage, rfill.X, rfill.Y, Color.Transparent);
            }
            else
            {
              Rectangle destRect = rfill;

              // Non-square images are scaled by their longer side and centred along the shorter
              // one; e.g. a 200x100 image in a 91-pixel square scales by 0.455 to 91x45 and moves
              // down (int)45.5/2 = 22 pixels.
              if (mImage.Width != mImage.Height)
              {
                if (mImage.Width > mImage.Height)
                {
                  var r = (double)rfill.Width / mImage.Width;
                  destRect.Y += (int)(rfill.Height - (mImage.Height * r)) / 2;
                  destRect.Height = (int)(mImage.Height * r);
                }
                else
                {
                  var r = (double)rfill.Height / mImage.Height;
                  destRect.X += (int)(rfill.Width - (mImage.Width * r)) / 2;
                  destRect.Width = (int)(mImage.Width * r);
                }
              }

              g.DrawImage(mImage, destRect);
            }
          }
        }

        Rectangle rt = new Rectangle();
        Rectangle rnum = new Rectangle(2, rfill.Y, mItemRectangle.Width - 2, rfill.Height);
                    

        //disegna il titolo        
        StringFormat sfr = new StringFormat();
        sfr.Trimming = StringTrimming.EllipsisCharacter;
        sfr.FormatFlags = StringFormatFlags.LineLimit;

        sfr.Alignment = StringAlignment.Near;
        sfr.LineAlignment = StringAlignment.Near;

        SolidBrush sbr;
        // Title and label text use the grandparent control's fore colour when there is one, else
        // dark gray.
        if (this.Parent != null && this.Parent.Parent != null)
          sbr = new SolidBrush(this.Parent.Parent.ForeColor);
        else
          sbr = new SolidBrush(Color.DarkGray);

        System.Drawing.Font f = new Font(this.fnt.FontFamily, this.fnt.Size, FontStyle.Bold);
        g.DrawString("GPS", f, sbr, rnum, sfr);
        f.Dispose();
        
        // Labels go in a 60-pixel column, right-aligned and starting 16 pixels below the icon top;
        // the values later take the area from x 66 to the right edge.
        rt = new Rectangle(2, rfill.Y + 16, 60, rfill.Height - 16);
        sfr.Alignment = StringAlignment.Far;
        sfr.LineAlignment = StringAlignment.Center;

        // With no open device, the item shows Text1 when no detection is running, Text3 during
        // detection if a data timeout is reported, and Text2 otherwise; this early return disposes
        // the format and brush itself.
        if (_nmea == null || _nmea.Device == null || !_nmea.Device.IsOpen)
        {
          sfr.Alignment = sfr.LineAlignment = StringAlignment.Near;
          rt = new Rectangle(2, rfill.Y + 26, mItemRectangle.Width - 2, rfill.Height - 26);
          if (!Devices.IsDetectionInProgress)
            g.DrawString(LanguageStrings.ListMenuGPS_Text1, fnt,
                        Brushes.Red, rt, sfr);
          else
          {
            if (_nmea != null && _nmea.IsDataTimeout)
              g.DrawString(LanguageStrings.ListMenuGPS_Text3, fnt,
                          Brushes.Red, rt, sfr);
            else
              g.DrawString(LanguageStrings.ListMenuGPS_Text2, fnt,
                           Brushes.Red, rt, sfr);
          }

          sfr.Dispose();
          sbr.Dispose();
          return;
        }

        if (_nmea != null && _nmea.IsDataTimeout)
        {
          sfr.Alignment = sfr.LineAlignment = StringAlignment.Near;
          rt = new Rectangle(2, rfill.Y + 26, mItemRectangle.Width - 2, rfill.Height - 26);
          g.DrawString(LanguageStrings.ListMenuGPS_Text3, fnt,
                       Brushes.Red, rt, sfr);

          sfr.Dispose();
          sbr.Dispose();
          return;
        }

        string s = "X\r\nY\n\rZ\n\rPDOP";
        g.DrawString(s, fnt, sbr, rt, sfr);

        // The brush from the title is disposed and replaced here; the values use the theme
        // element's fore colour when one is given, else the title colour.
        Color valueColor = themeElement != null ? themeElement.Color.ForeColor : sbr.Color;
        sbr.Dispose();
        sbr = new SolidBrush(valueColor);        
        rt = new Rectangle(66, rfill.Y + 16, mItemRectangle.Width - 66, rfill.Height - 16);
        s = "{0}\r\n{1}\n\r{2}\n\r{3}";
        sfr.Alignment = StringAlignment.Near;
        // Without a current coordinate, X, Y and Z print as dashes and only PDOP can show a
        // number.
        if (Main.CurrentCoordinate != null)
        {
          // When the coordinate's X differs from the position's longitude in decimal degrees, X, Y
          // and Z are printed with the culture's N format; otherwise the position's own Longitude
          // and Latitude are formatted. Equals is used for NaN because == is false for NaN, and a
          // NaN prints as a dash.
          if (Main.CurrentCoordinate.X != Main.CurrentPosition.Longitude.DecimalDegrees)
            s = string.Format(s, 
              Main.CurrentCoordinate.X.ToString("N", CultureInfo.CurrentCulture),
              Main.CurrentCoordinate.Y.ToString("N", CultureInfo.CurrentCulture),
              Main.CurrentCoordinate.Z.Equals(double.NaN) ? "-" : Main.CurrentCoordinate.Z.ToString("N", CultureInfo.CurrentCulture),
              _nmea.MeanDilutionOfPrecision.Value.Equals(double.NaN) ? "-" : _nmea.MeanDilutionOfPrecision.Value.ToString("N",CultureInfo.CurrentCulture));
          else
            s = string.Format(s, Main.CurrentPosition.Longitude,
              Main.CurrentPosition.Latitude,
              Main.CurrentCoordinate.Z.Equals(double.NaN) ? "-" : Main.CurrentCoordinate.Z.ToString("N", CultureInfo.CurrentCulture),
              _nmea.MeanDilutionOfPrecision.Value.Equals(double.NaN) ? "-" : _nmea.MeanDilutionOfPrecision.Value.ToString("N", CultureInfo.CurrentCulture));
        }
        else
          s = string.Format(s, "-",
              "-",
              "-",
              _nmea.MeanDilutionOfPrecision.Value.Equals(double.NaN) ? "-" : _nmea.MeanDilutionOfPrecision.Value.ToString("N", CultureInfo.CurrentCulture));

        g.DrawString(s, fnt, sbr, rt, sfr);
        sfr.Dispose();
        sbr.Dispose();
      }
    }
  }
}
