/*
 * Runs a form as a per-pixel-alpha layered window. A FormPainter draws the themed frame into a
 * back-buffer bitmap, each child control is rendered on top of a copy of it, and the result goes
 * to the screen through UpdateLayeredWindow. PaintBackBuffer redraws the frame on resize, on text
 * change and when the form becomes visible. UpdateWindow recomposes and presents on those events,
 * on moves, and whenever a hooked window paints or handles the listed colour and capture messages.
 * OnLoad subclasses the form and its child windows with CtrlWndProc, keeping each previous window
 * procedure so messages still reach it. WndProc lets the painter consume sizing, non-client and
 * button messages before base processing.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Reflection;
using System.ComponentModel;
using System.Windows.Input;

using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;

namespace it.Soldevia.FX.Windows.Forms
{
  public class ThmLayeredForm : Form
  {
    #region Fields (9)

    /// <summary>
    /// Replaced by UpdateThemePainter. SizeFromClientSize and WndProc fall back to base behaviour
    /// while it is null.
    /// </summary>
    protected FormPainter painter = null;
    private string ElementName;
    /// <summary>
    /// Set to true only when SetClientSizeCore takes the reflection path.
    /// </summary>
    private bool clientSizeSet = false;
    /// <summary>
    /// Holds only the frame. It is rebuilt by PaintBackBuffer and copied by every UpdateWindow
    /// call, which does nothing while it is null.
    /// </summary>
    private System.Drawing.Bitmap BackBuffer;
    private ThemeElement ThemeForm;
    /// <summary>
    /// These delegates are kept in fields so they stay alive while native code holds the function
    /// pointers made from them.
    /// </summary>
    private NativeMethods.WndProcDelegate m_DefWndProcDelegate;
    private NativeMethods.WndProcDelegate m_CtrlWndProcDelegate;
    /// <summary>
    /// Maps each hooked window handle to the window procedure it had before hooking.
    /// </summary>
    private Dictionary<IntPtr, IntPtr> m_WndProcMap = new Dictionary<IntPtr, IntPtr>();

    /// <summary>
    /// Guards UpdateWindow against re-entry. DrawToBitmap makes hooked children paint, and
    /// CtrlWndProc then calls UpdateWindow again.
    /// </summary>
    private bool m_bIsRefreshing = false;
    private System.ComponentModel.IContainer components = null;

    #endregion Fields

    #region Constructors (3)

    public ThmLayeredForm() :
      this("FormLayered") {}

    public ThmLayeredForm(string elementname)
    {
      InitializeComponent();

      // ElementName must be set before UpdateThemePainter, because CreateFormBorderPainter passes
      // it on. The Text set in InitializeComponent does no painting, because OnTextChanged waits
      // until the form is Created.
      ElementName = elementname;
      ThemeForm = ThemeManager.Current[ElementName];
      this.Font = ThemeManager.GetDefaultFont();
      this.BackColor = ThemeForm.Color.BackColor;
      this.ForeColor = ThemeForm.Color.ForeColor;

      UpdateThemePainter();
    }

    #endregion Constructors

    #region Properties (6)

    private string _texthtml;
    [Browsable(true)]
    [Category("Appearance")]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TextHtml
    {
      get
      {
        return _texthtml;
      }
      set
      {
        // The painter is told only on a real change, and the markup is mirrored into Tag.
        if (_texthtml != value)
        {
          _texthtml = value;
          this.Tag = _texthtml;
          painter.TextChanged();
        }
      }
    }

    #endregion Properties

    #region Methods (19)

    // Protected Methods (9) 

    protected void UpdateThemePainter()
    {
      // The old painter is disposed before it is replaced.
      if (null != painter)
      {
        painter.Dispose();
        painter = null;
      }
      painter = CreateFormBorderPainter();
    }

    /// <summary>
    /// This is called from the constructor through UpdateThemePainter, so an override runs before
    /// the derived class's constructor body.
    /// </summary>
    protected virtual FormPainter CreateFormBorderPainter()
    {
      return new FormPainter(this, ThemeManager.Current, ElementName);
    }

    protected override CreateParams CreateParams
    {
      get
      {
        CreateParams cp = base.CreateParams;
        // The layered style is left off in the designer so the design surface draws the form
        // normally.
        if (!DesignMode)
          cp.ExStyle |= NativeMethods.WS_EX_LAYERED;
        return cp;
      }
    }

    protected override void CreateHandle()
    {
      base.CreateHandle();
      // An empty theme list turns off visual-style drawing for this window.
      if (OSFeature.Feature.IsPresent(OSFeature.Themes))
        NativeMethods.SetWindowTheme(Handle, null, "");
    }

    protected override void OnLoad(EventArgs e)
    {
      m_DefWndProcDelegate = new NativeMethods.WndProcDelegate(NativeMethods.DefWindowProc);
      m_CtrlWndProcDelegate = new NativeMethods.WndProcDelegate(CtrlWndProc);
      // The form itself is hooked too, so its own WM_PAINT also triggers UpdateWindow. Only
      // handles that exist at load time are subclassed.
      HookChildControl(this);

      base.OnLoad(e);
    }

    
    protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);

      // The frame depends on size, so the buffer is rebuilt before presenting.
      if (Created)
      {
        PaintBackBuffer();
        UpdateWindow();
      }
    }

    protected override void SetClientSizeCore(int x, int y)
    {
      clientSizeSet = false;

      // The painter is recreated so the size is computed from current theme metrics.
      UpdateThemePainter();

      FieldInfo clientWidthFld = typeof(Control).GetField("clientWidth", BindingFlags.Instance | BindingFlags.NonPublic);
      FieldInfo clientHeightFld = typeof(Control).GetField("clientHeight", BindingFlags.Instance | BindingFlags.NonPublic);
      FieldInfo stateSetClientSizeFld = typeof(Form).GetField("FormStateSetClientSize", BindingFlags.Static | BindingFlags.NonPublic);
      FieldInfo formStateFld = typeof(Form).GetField("formState", BindingFlags.Instance | BindingFlags.NonPublic);

      // Control's private client size fields are written directly and ClientSizeChanged is raised
      // with Form's set-client-size state bit held at 1, then cleared. For x=300 and y=200, Size
      // becomes the painter's frame size for 300x200 while the client fields read exactly 300x200.
      // The base method is used if any private field is not found.
      if (clientWidthFld != null && clientHeightFld != null && formStateFld != null && stateSetClientSizeFld != null)
      {
        clientSizeSet = true;
        Size = SizeFromClientSize(new Size(x, y));
        clientWidthFld.SetValue(this, x);
        clientHeightFld.SetValue(this, y);
        BitVector32.Section formStateSetClientSize = (BitVector32.Section)stateSetClientSizeFld.GetValue(this);
        BitVector32 formState = (BitVector32)formStateFld.GetValue(this);
        formState[formStateSetClientSize] = 1;
        formStateFld.SetValue(this, formState);
        OnClientSizeChanged(EventArgs.Empty);
        formState[formStateSetClientSize] = 0;
        formStateFld.SetValue(this, formState);
      }
      else
      {
        base.SetClientSizeCore(x, y);
      }
    }

    protected override Size SizeFromClientSize(Size clientSize)
    {
      // The painter knows the frame thickness, so it turns a client size into a full window size.
      if (null != painter)
        return painter.CalcSizeFromClientSize(clientSize);
      else
        return base.SizeFromClientSize(clientSize);
    }


    protected override void OnLocationChanged(EventArgs e)
    {
      base.OnLocationChanged(e);
      // Only the position changes, so the existing buffer is presented at the new Location without
      // being redrawn.
      if (Created)
        UpdateWindow();
    }

    protected override void OnTextChanged(EventArgs e)
    {
      base.OnTextChanged(e);
      if (Created)
      {
        PaintBackBuffer();
        UpdateWindow();
      }
    }

    protected override void OnVisibleChanged(EventArgs e)
    {
      base.OnVisibleChanged(e);
      // A layered window has no content until UpdateLayeredWindow supplies it, so showing the form
      // paints and presents.
      if (this.Visible)
      {
        PaintBackBuffer();
        UpdateWindow();
      }
    }

    // Private Methods (10) 

    private void HookChildControl(Control ctrl)
    {
      // Handles are created on access, and only valid windows are subclassed; recursion still
      // walks all children.
      if (NativeMethods.IsWindow(ctrl.Handle))
      {
        // Index assignment means hooking the same handle again overwrites the entry instead of
        // throwing.
        m_WndProcMap[ctrl.Handle] = NativeMethods.GetWindowLongPtr(ctrl.Handle, NativeMethods.GWL_WNDPROC);
        NativeMethods.SetWindowLongPtr(ctrl.Handle, NativeMethods.GWL_WNDPROC, Marshal.GetFunctionPointerForDelegate(m_CtrlWndProcDelegate));
      }
      if (!ctrl.HasChildren)
        return;
      foreach (Control child in ctrl.Controls)
      {
        HookChildControl(child);
      }
    }

    private IntPtr CtrlWndProc(IntPtr hWnd, uint msg, IntPtr wParam, IntPtr lParam)
    {
      // A handle with no recorded procedure gets default window processing.
      if (!m_WndProcMap.ContainsKey(hWnd))
        return m_DefWndProcDelegate(hWnd, msg, wParam, lParam);
      // The original procedure runs first, so the control has finished drawing before the window
      // is recomposed.
      IntPtr result = NativeMethods.CallWindowProc(m_WndProcMap[hWnd], hWnd, msg, wParam, lParam);
      switch (msg)
      {
        case 0x000F: // WM_PAINT
        case 0x0132: // WM_CTLCOLORMSGBOX
        case 0x0133: // WM_CTLCOLOREDIT
        case 0x0134: // WM_CTLCOLORLISTBOX
        case 0x0135: // WM_CTLCOLORBTN
        case 0x0136: // WM_CTLCOLORDLG
        case 0x0137: // WM_CTLCOLORSCROLLBAR
        case 0x0138: // WM_CTLCOLORSTATIC
        case 0x0215: // WM_CAPTURECHANGED
          UpdateWindow();
          break;
      }
      return result;
    }

    private void AddPaintHandlers(Control control)
    {
      foreach (Control c in control.Controls)
      {
        c.MouseEnter += new EventHandler(ctl_Paint);
        c.MouseLeave += new EventHandler(ctl_Paint);
        c.MouseDown += new MouseEventHandler(ctl_Paint);
        c.MouseUp += new MouseEventHandler(ctl_Paint);
        c.MouseMove += new MouseEventHandler(ctl_Paint);
        AddPaintHandlers(c);
      }
    }

    private void ctl_Paint(object sender, EventArgs e)
    {
      UpdateWindow();
    }


    private void PaintBackBuffer()
    {
      // A zero-sized bitmap cannot be created, so this exits early.
      if (IsDisposed || Width <= 0 || Height <= 0)
        return;

      if (null != BackBuffer)
        BackBuffer.Dispose();

      // Premultiplied ARGB matches the per-pixel alpha blending that UpdateLayeredWindow does with
      // ULW_ALPHA.
      BackBuffer = new Bitmap(Width, Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb);
      Graphics dc = Graphics.FromImage(BackBuffer);
      dc.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.AntiAlias;
      dc.TextRenderingHint = System.Drawing.Text.TextRenderingHint.ClearTypeGridFit;
      PointToScreen(Point.Empty).Offset(-Left, -Top);
      RectangleToScreen(ClientRectangle).Offset(-Left, -Top);
      using (GraphicsCache cache = new GraphicsCache(dc))
      {
        // The painter draws the entire frame, caption and background through a GraphicsCache
        // wrapped around the buffer.
        painter.DrawForm(cache);
      }
    }

    public void UpdateWindow()
    {
      if (m_bIsRefreshing)
        return;

      if (IsDisposed || Width <= 0 || Height <= 0 || null == BackBuffer)
        return;

      m_bIsRefreshing = true;

      // Children are drawn on a copy, so BackBuffer keeps only the frame and can be reused.
      using (Bitmap drawBitmap = new Bitmap(BackBuffer))
      {
        Graphics dc = Graphics.FromImage(drawBitmap);
        PointToScreen(Point.Empty).Offset(-Left, -Top);
        // The client area is converted from screen coordinates into window-bitmap coordinates,
        // offset by the frame's border and caption size.
        Rectangle clientRectangle = RectangleToScreen(ClientRectangle);
        clientRectangle.Offset(-Left, -Top);

        if (ClientSize.Width > 0 && ClientSize.Height > 0)
        {
          // The child bitmap covers the whole scrollable DisplayRectangle. Scrolled 50 down,
          // AutoScrollPosition.Y is -50, so a child at Bounds.Y 20 is drawn at 70. The source
          // rectangle starting at 50 puts it back at 20.
          using (Bitmap childBitmap = new Bitmap(DisplayRectangle.Width, DisplayRectangle.Height, System.Drawing.Imaging.PixelFormat.Format32bppPArgb))
          {
            Point scrollPosition = AutoScrollPosition;
            foreach (Control c in Controls)
            {
              Rectangle controlBounds = c.Bounds;
              controlBounds.Offset(-scrollPosition.X, -scrollPosition.Y);
              c.DrawToBitmap(childBitmap, controlBounds);
            }
            // Only the visible ClientSize part of the children is copied into the client area.
            dc.DrawImage(childBitmap,
              new Rectangle(clientRectangle.Location, ClientSize),
              new Rectangle(new Point(-scrollPosition.X, -scrollPosition.Y), ClientSize),
              GraphicsUnit.Pixel);
          }
        }

        IntPtr screenDc = NativeMethods.GetDC(IntPtr.Zero);
        IntPtr memDc = NativeMethods.CreateCompatibleDC(screenDc);
        // A fully transparent background colour keeps the bitmap's alpha channel in the GDI
        // bitmap.
        IntPtr hBitmap = drawBitmap.GetHbitmap(Color.FromArgb(0));
        IntPtr oldBitmap = NativeMethods.SelectObject(memDc, hBitmap);
        NativeMethods.BLENDFUNCTION blend = new NativeMethods.BLENDFUNCTION(255);
        Point srcLocation = Location;
        Size wndSize = drawBitmap.Size;
        Point sourceLocation = Point.Empty;
        // The whole composed bitmap is placed at the form's Location and blended with its
        // per-pixel alpha.
        NativeMethods.UpdateLayeredWindow(Handle, screenDc, ref srcLocation, ref wndSize, memDc, ref sourceLocation,
          0, ref blend, NativeMethods.ULW_ALPHA);
        // The old bitmap is restored before the GDI objects are freed, and the screen DC is
        // released.
        NativeMethods.SelectObject(memDc, oldBitmap);
        NativeMethods.DeleteObject(hBitmap);
        NativeMethods.DeleteDC(memDc);
        Win32.ReleaseDC(IntPtr.Zero, screenDc);
      }

      m_bIsRefreshing = false;
    }

    protected override void WndProc(ref Message msg)
    {
      if (null != painter)
      {
        bool handled = false;

        // When the painter reports a message as handled, base WndProc never sees it.
        switch (msg.Msg)
        {
          case 0x0005: // WM_SIZE
            handled = painter.DoWndProc(ref msg);
            break;
          case 0x0024: // WM_GETMINMAXINFO
            handled = painter.DoWndProc(ref msg);
            break;
          case NativeMethods.WM_NCCALCSIZE:
            handled = painter.DoWndProc(ref msg);
            break;
          case NativeMethods.WM_NCLBUTTONDOWN:
            handled = painter.OnMouseDown(painter.GetMouseArgs(msg.LParam));
            break;
          case NativeMethods.WM_LBUTTONUP:
            // Client-area button-up coordinates are translated before the painter sees them,
            // unlike the non-client messages.
            handled = painter.OnMouseUp(painter.GetMouseArgs(painter.TranslateCoord(msg.LParam)));
            break;
          case NativeMethods.WM_NCLBUTTONUP:
            handled = painter.OnMouseUp(painter.GetMouseArgs(msg.LParam));
            break;
          default:
            break;
        }
        if (handled)
          return;
      }

      base.WndProc(ref msg);
    }
    #endregion Methods

    #region Designer Generated Code (2)

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
      if (disposing && components != null) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    /// <summary>
    /// This method is required for Windows Forms designer support.
    /// Do not change the method contents inside the source code editor. 
    /// The Forms designer might not be able to load this method if it was changed manually.
    /// </summary>
    private void InitializeComponent()
    {
      this.components = new System.ComponentModel.Container();
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.Text = "ThmLayeredForm";
    }

    #endregion
  }
}
