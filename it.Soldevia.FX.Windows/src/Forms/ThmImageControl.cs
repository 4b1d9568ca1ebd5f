/*
 * Shows one image inside a rounded frame of four nested outlines and sizes itself to fit that
 * image. Setting Image runs UpdateSize, which sets the control's Size and so reaches OnResize.
 * OnResize clips the control to a rounded Region built from CornerRadius. OnPaint stretches the
 * image into the client area inset by 4 pixels, then strokes the four border colours from the
 * outermost outline inwards.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
  public class ThmImageControl : UserControl
  {
    #region Fields (6)

    /// <summary>
    /// Null leaves the current size in place and draws only the background and borders.
    /// </summary>
    private Image mImage;
    private Color m_clrBorder1 = Color.FromArgb(51, 153, 255);
    private Color m_clrBorder2 = Color.FromArgb(255, 255, 255);
    private Color m_clrBorder3 = Color.FromArgb(182, 219, 255);
    private Color m_clrBorder4 = Color.FromArgb(83, 83, 83);
    /// <summary>
    /// Used for the clipping region and the outermost border; each inner border gets one less. A
    /// new value takes effect in the Region only at the next resize.
    /// </summary>
    private int mCornerRadius = 0;

    #endregion Fields

    #region Constructors (1)

    public ThmImageControl()
    {
      this.SetStyle(
        ControlStyles.UserPaint |
        ControlStyles.ResizeRedraw |
        ControlStyles.SupportsTransparentBackColor |
        ControlStyles.AllPaintingInWmPaint |
        ControlStyles.DoubleBuffer,
        true);
      this.BackColor = ThemeManager.Current["Form"].Color.BackColor;
      // UpdateSize reserves 8 pixels of this cap for a 4-pixel margin on each side, so a scaled
      // image is at most 500 pixels on its long side.
      this.MaximumSize = new Size(508, 508);
    }

    #endregion Constructors

    #region Properties (2)

    public Image Image
    {
      get { return mImage; }
      set
      {
        // Assigning a new image resizes the control at once; ResizeRedraw then repaints it when
        // the size actually changes.
        mImage = value;
        UpdateSize();
      }
    }

    [System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Visible)]
    [System.ComponentModel.DefaultValue(0)]
    public int CornerRadius
    {
      get { return mCornerRadius; }
      set { mCornerRadius = value; }
    }

    #endregion Properties

    #region Methods (5)

    // Private Methods (5) 

    private void UpdateSize()
    {
      if (mImage == null) return;

      Size sz = this.MaximumSize;

      // The longer side decides the scaling, and a square image takes the height branch. For
      // example, with a 1000x500 image and a 508 cap, 1008 > 508 gives a ratio of 0.5 and a size
      // of 500x250. An image that fits is sized to its own pixel size.
      if (mImage.Width > mImage.Height)
      {
        if (mImage.Width + 8 > this.MaximumSize.Width)
        {
          double fRatio = ((double)mImage.Height / (double)mImage.Width);
          sz = new Size(this.MaximumSize.Width - 8, (int)((this.MaximumSize.Width - 8) * fRatio));
        }
        else
          sz = mImage.Size;
      }
      else
      {
        if (mImage.Height + 8 > this.MaximumSize.Height)
        {
          double fRatio = ((double)mImage.Width / (double)mImage.Height);
          sz = new Size((int)((this.MaximumSize.Height - 8) * fRatio), this.MaximumSize.Height - 8);
        }
        else
          sz = mImage.Size;
      }

      this.Size = sz;
    }

    private System.Drawing.Drawing2D.GraphicsPath GetRoundPath(Rectangle rc)
    {
      System.Drawing.Drawing2D.GraphicsPath path = null;
      // The same radius is used for all four corners.
      path = Utils.Drawing.Utilities.CreateRoundedRectangle(rc, mCornerRadius, mCornerRadius, mCornerRadius, mCornerRadius);
      return path;
    }

    protected override void OnResize(EventArgs e)
    {
      Rectangle rc = this.ClientRectangle;

      // Pixels outside the rounded path are clipped from the window, so the corners show whatever
      // lies behind the control.
      System.Drawing.Drawing2D.GraphicsPath path = GetRoundPath(rc);
      this.Region = new Region(path);
      base.OnResize(e);
    }

    protected override void OnPaintBackground(PaintEventArgs e)
    {
      // Don't call base to avoid background paint
    }

    protected override void OnPaint(PaintEventArgs e)
    {
      // The background is painted here, inside the double-buffered paint pass, because
      // OnPaintBackground is suppressed.
      base.OnPaintBackground(e);

      e.Graphics.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
      e.Graphics.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
      e.Graphics.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;

      DrawImage(e.Graphics, this.ClientRectangle);
      // The borders are drawn after the image so they overlay its edges, going from the outer
      // outline inwards.
      DrawBorder(e.Graphics, this.ClientRectangle, m_clrBorder1, mCornerRadius);
      DrawBorder(e.Graphics, this.ClientRectangle, m_clrBorder2, mCornerRadius - 1);
      DrawBorder(e.Graphics, this.ClientRectangle, m_clrBorder3, mCornerRadius - 2);
      DrawBorder(e.Graphics, this.ClientRectangle, m_clrBorder4, mCornerRadius - 3);
    }

    private void DrawImage(Graphics gfx, Rectangle rc)
    {
      if (mImage != null)
      {
        int w = mImage.Width;
        int h = mImage.Height;
        Rectangle rcImage = new Rectangle(4, 4, w, h);
        Rectangle rcDestination = rc;
        // The whole source image is scaled into the client rectangle shrunk by 4 on every side.
        rcDestination.Inflate(-4, -4);

        gfx.DrawImage(mImage,
          rcDestination,
          new Rectangle(new Point(0, 0), mImage.Size), 
          GraphicsUnit.Pixel);
      }
    }

    private void DrawBorder(Graphics gfx, Rectangle rc, Color clr, int radius)
    {
      // The rectangle shrinks by how far the radius is below CornerRadius. With CornerRadius 5,
      // the four outlines use radii 5, 4, 3 and 2 on rectangles inset by 0, 1, 2 and 3 pixels,
      // which nests them one pixel apart.
      rc.Inflate(radius - mCornerRadius, radius - mCornerRadius);
      using (System.Drawing.Drawing2D.GraphicsPath path = GetRoundPath(rc))
      {
        using (Pen pen = new Pen(clr))
        {
          // These settings replace the smoothing mode chosen in OnPaint for the rest of the paint
          // pass.
          gfx.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;
          gfx.CompositingQuality = System.Drawing.Drawing2D.CompositingQuality.HighQuality;
          gfx.DrawPath(pen, path);
        }
      }
    }

    #endregion Methods
  }

}
