/*
 * Paints a tool strip item as a status panel for the data register: a background that switches to
 * the active colour while recording and, when a project is open, a title band above the count of
 * the project's registered points. The constructor hooks the item's Paint event and the register's
 * static Started, Stopped and PointRegister events, and each of those three events ends in
 * Refresh, which queues a repaint of the owning strip.
 */
using System;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;
using System.Drawing;

namespace Nettuno2KBLL.Controls
{
  public class DataRegisterPainter
  {
    ToolStripItem _AttachControl;
    public Color BorderColor = Color.FromArgb(156, 156, 156);
    public int BorderSize = 1;
    public Color BackColor = Color.FromArgb(238, 237, 237);
    public Color BackColorActive = Color.LightGreen;
    public Color ForeColor = Color.FromArgb(31, 55, 111);
    public Font Font = ThemeManager.GetDefaultFont();

    public DataRegisterPainter(ToolStripItem control)
    {
      control.Paint += control_Paint;
      _AttachControl = control;
      DataRegister.PointRegister += DataRegister_PointRegister;
      DataRegister.Stopped += DataRegister_Stopped;
      DataRegister.Started += DataRegister_Started;
    }

    void DataRegister_Started(object sender, EventArgs e)
    {
      Refresh();
    }

    void DataRegister_Stopped(object sender, EventArgs e)
    {
      Refresh();
    }

    void DataRegister_PointRegister(object sender, DataRegister.PointN2KEventArgs e)
    {
      Refresh();
    }

    public void Refresh()
    {
      // BeginInvoke queues the repaint on the thread that owns the strip, so Refresh may be called
      // from any thread; the item must have an Owner whose handle exists when an event arrives.
      _AttachControl.Owner.BeginInvoke(new MethodInvoker(() =>
      {
        _AttachControl.Owner.Refresh();
      }));
    }

    void control_Paint(object sender, PaintEventArgs e)
    {
      try
      {
        // Width and height are reduced by one so that the border drawn at the end stays inside the
        // item's pixels; e.g. a 100x60 item gives a 99x59 rectangle.
        var r = new Rectangle(0, 0, _AttachControl.Size.Width - 1, _AttachControl.Size.Height - 1);
        e.Graphics.FillRectangle(new SolidBrush(DataRegister.Recording ? BackColorActive : BackColor), r);

        if (Main.CurrentProject != null)
        {
          //banda titolo
          Rectangle r1 = new Rectangle(0, 0, r.Width, 20);
          e.Graphics.FillRectangle(new SolidBrush(BorderColor), r1);

          r1.Inflate(-2, -2);

          StringFormat f = new StringFormat();
          f.Trimming = StringTrimming.EllipsisCharacter;
          f.FormatFlags = StringFormatFlags.LineLimit;

          f.Alignment = StringAlignment.Near;
          f.LineAlignment = StringAlignment.Near;

          var fnt = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);

          e.Graphics.DrawString("Punti Registrati", fnt, new SolidBrush(ForeColor), r1);

          r1 = new Rectangle(0, 22, r.Width, r.Height - 22);
          r1.Inflate(-2, -2);

          f.Alignment = StringAlignment.Center;
          f.LineAlignment = StringAlignment.Center;
          fnt = new Font(Font.FontFamily, Font.Size + 6, FontStyle.Bold);
          e.Graphics.DrawString(Main.CurrentProject.N2K.Points.Count.ToString(), fnt, new SolidBrush(ForeColor),
            r1, f);
        }
        e.Graphics.DrawRectangle(new Pen(BorderColor, BorderSize), r);
      }
      catch
      {
      }
    }
  }
}
