/*
 * A WinForms control that displays a Map through a ScreenDevice, which holds the current extent
 * (MBR), the scale and an offscreen buffer that OnPaint copies to the screen. Redraws go through
 * StartDraw, which either starts a BackgroundWorker or draws synchronously. In both cases the work
 * runs on the UI thread: the device buffer is reset, the map is drawn into it, and the view is
 * refreshed. Each recorded draw also adds its extent to a back/forward history of up to 100
 * entries, which ZoomPrevious and ZoomNext walk and announce through CollectionZoomChanged.
 * Commands pushed through AddCommand are wired to the mouse, key and after-paint events, and are
 * unwired in OnCommandEnd. The DrawElement/DrawElements overloads draw geometries straight onto
 * the window with a renderer, bypassing the buffer.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using System.ComponentModel;

using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Commands;
using it.Soldevia.FX.GeoUI.Device;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.Attributes;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows;


namespace it.Soldevia.FX.GeoUI.Controls
{
    [ToolboxItem(true)]

    public class GeoView : UserControl
    {
        // --------------------------------------------------------------------------

        internal ScreenDevice activeDevice = null;
        /// <summary>
        /// Pixel shift used when the buffer is painted unscaled. A nonzero offset clears the client
        /// area first, so the strip the shifted image leaves uncovered shows BackColor. A finished
        /// background draw resets it to Point.Empty.
        /// </summary>
        internal Point Offset = new Point(0, 0);
        /// <summary>
        /// When not Empty, OnPaint stretches the whole device buffer into this rectangle instead of
        /// drawing it unscaled at Offset.
        /// </summary>
        internal Rectangle bufferRectangle = Rectangle.Empty;
        /// <summary>
        /// The device buffer last seen by OnPaint; what actually gets painted is a copy of it.
        /// </summary>
        internal Bitmap currentBuffer=null;
        /// <summary>
        /// Last client position from OnMouseMove, exposed as MouseX/MouseY; it is not updated while
        /// the worker is busy, because those moves are dropped.
        /// </summary>
        internal int _mouseX;
        internal int _mouseY;
        /// <summary>
        /// True while the device draws. Zoom-history notifications are held back while it is set.
        /// </summary>
        internal bool isDrawing = false;

        /// <summary>
        /// Cleared by SuspendLayout and set by ResumeLayout; while false, size changes neither
        /// rebuild the device nor redraw.
        /// </summary>
        private bool isActiveResize = true;
        /// <summary>
        /// Set when a draw is requested while the worker is busy. The completion handler then
        /// starts exactly one more run, so several requests made during one draw collapse into a
        /// single redraw.
        /// </summary>
        private bool isWaitingDraw = false;
        /// <summary>
        /// Chooses the path in StartDraw: background worker when true, synchronous DrawMapSync when
        /// false. Exposed as Asincrona.
        /// </summary>
        private bool isAsync = true;
        private Map map = null;
        /// <summary>
        /// Client size at the last device rebuild; an equal size skips the rebuild.
        /// </summary>
        private Size _prevClientSize;
        private ThmInfoToolTip _tooltip = null;
        /// <summary>
        /// Extent history whose last entry is the current extent, so stepping back needs at least
        /// two entries. It is created when Map is assigned.
        /// </summary>
        private List<Envelope> prevMBR = null;
        /// <summary>
        /// Extents undone by ZoomPrevious, most recent last. The list is emptied whenever a new
        /// draw is recorded.
        /// </summary>
        private List<Envelope> nextMBR = null;




        /// <summary>
        /// Reports whether a previous step and a next step are currently available.
        /// </summary>
        public delegate void CollectionZoomChangedEventHandler(bool ActivPrevious, bool ActiveNext);
        /// <summary>
        /// Like a mouse event, but the position is given in map coordinates.
        /// </summary>
        public delegate void GeoMouseEventHandler(object sender, GeoMouseEventArgs e);
        
        // --------------------------------------------------------------------------
        public GeoView()
        {
            // Together with the empty OnPaintBackground, these styles make OnPaint the only
            // painter: it fills the whole client area itself, and ResizeRedraw repaints it after
            // every resize.
            this.SetStyle(ControlStyles.OptimizedDoubleBuffer, true);
            this.SetStyle(ControlStyles.ResizeRedraw, true);
            this.SetStyle(ControlStyles.AllPaintingInWmPaint, true);
            this.SetStyle(ControlStyles.UserPaint, true);
            this.BackColor = Color.White;

            // Cancellation is enabled so StartDraw and DrawMapSync can call CancelAsync on a
            // running draw.
            mapDrawer = new BackgroundWorker();
            mapDrawer.WorkerSupportsCancellation = true;
            mapDrawer.DoWork += new DoWorkEventHandler(mapDrawer_DoWork);
            mapDrawer.RunWorkerCompleted += new RunWorkerCompletedEventHandler(mapDrawer_RunWorkerCompleted);
            // Sized to the current client size; UpdateDeviceSize replaces this device whenever the
            // size changes.
            activeDevice = new ScreenDevice(this.ClientSize.Width,this.ClientSize.Height);
            _tooltip=new ThmInfoToolTip();
        }
        // --------------------------------------------------------------------------
        protected override void OnLoad(EventArgs e)
        {
            // The CommandStack is built here rather than in the constructor because it takes
            // ParentForm, which is only set once the control sits on a form. AfterLoad handlers
            // run before IsLoad becomes true.
            InitializeCommands();
            if (AfterLoad != null) AfterLoad(this, new EventArgs());
            IsLoad = true;
            base.OnLoad(e);
        }

        // --------------------------------------------------------------------------
        public CommandStack CommandStack { get { return commandStack; } }

        // --------------------------------------------------------------------------
        private CommandStack commandStack = null;
        private void InitializeCommands()
        {
            this.commandStack = new CommandStack(this.ParentForm,this);

            // The wheel zoom is pushed on the stack and hooked to MouseWheel only, unlike
            // AddCommand, which wires every input event.
            ZoomWheel zm = new ZoomWheel();
            this.MouseWheel += new MouseEventHandler(zm.OnMouseWheel);
            this.commandStack.Push(zm);
        }
        // --------------------------------------------------------------------------
        public ThmInfoToolTip InfoToolTip 
        {
            get 
            {
                // Recreated on demand if it is ever null, so callers always receive a tooltip.
                if (_tooltip==null) _tooltip=new ThmInfoToolTip();
                return _tooltip; 
            }
        }
        // --------------------------------------------------------------------------
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ScreenDevice ActiveDevice
        {
            get { return activeDevice; }
        }
        // --------------------------------------------------------------------------
        public event EventHandler AfterDrawMap;
        public event EventHandler AfterLoad;
        public event PaintEventHandler AfterDrawView;
        public event EventHandler BeforeDrawMap;
        public event PaintEventHandler BeforeDrawView;
        public event PaintEventHandler BeforeBufferSave;
        public event CollectionZoomChangedEventHandler CollectionZoomChanged;
        public event GeoMouseEventHandler GeoMouseMove;
        



        // --------------------------------------------------------------------------
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Map Map
        {
            get { return map; }
            set
            {
                // A null map is ignored and the current map is kept.
                if (value == null) return;
                map = value;
                // A new map starts with empty histories, so the notification below reports (false,
                // false).
                prevMBR = new List<Envelope>();
                nextMBR = new List<Envelope>();
                if (CollectionZoomChanged != null && !isDrawing) CollectionZoomChanged(AsZoomPrevious(), AsZoomNext());
            }
        }
        //------------------------------------------------------------------------
        public bool IsDrawing()
        {
            return isDrawing;
        }
        // --------------------------------------------------------------------------
        public bool IsBusy()
        {
            return mapDrawer.IsBusy;
        }
        // --------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public int MouseX { get { return _mouseX; } }
        // --------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public int MouseY { get { return _mouseY; } }
        // --------------------------------------------------------------------------
        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public bool Asincrona { get { return isAsync; } set { isAsync = value; } }
        // --------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public Coordinate DisplayCenter
        {
            // Returns null when there is no device. Setting the centre or the scale only changes
            // the device and does not start a redraw.
            get { if (activeDevice == null) return null; else return activeDevice.Center; }
            set { if (activeDevice != null) { activeDevice.Center = value; } }
        }
        // --------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public double DisplayScale
        {
            // Returns 0 when there is no device.
            get { if (activeDevice == null) return 0; else return activeDevice.CurrentScale; }
            set { if (activeDevice != null) { activeDevice.CurrentScale = value; } }
        }
        // --------------------------------------------------------------------------
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Envelope DisplayMBR
        {
            get { if (activeDevice == null) return null; else return activeDevice.MBR; }
            set
            {
                if (activeDevice != null) 
                { 
                    // Unlike DisplayCenter and DisplayScale, setting the extent redraws at once
                    // through StartDraw, which also records it in the history.
                    activeDevice.MBR = value;
                    StartDraw();
                }
            }
        }
        // --------------------------------------------------------------------------
        public void AddCommand(Command command)
        {
            // The command is pushed and then subscribed to every input event, so its handlers run
            // after those of commands added earlier. Only a non-floating command takes over the
            // cursor. Refresh repaints synchronously, so the command's after-draw handler paints
            // immediately.
            this.commandStack.Push(command);
            this.MouseDown += new MouseEventHandler(command.OnMouseDown);
            this.MouseUp += new MouseEventHandler(command.OnMouseUp);
            this.MouseMove += new MouseEventHandler(command.OnMouseMove);
            this.MouseWheel += new MouseEventHandler(command.OnMouseWheel);
            this.KeyPress += new KeyPressEventHandler(command.OnKeyPress);
            this.AfterDrawView += new PaintEventHandler(command.OnGeoViewAfterDrawView);
            command.CommandEnd += new EndCommandEventHandler(OnCommandEnd);
            if (!command.Floating) this.Cursor = command.Cursor;
            this.Refresh();
        }
        // --------------------------------------------------------------------------
        public void OnCommandEnd(Command command,EventArgs e)
        {
            // A command that ends normally without RemoveOnEnd stays wired. Only cancelled
            // commands, or those marked RemoveOnEnd, are detached. New delegate instances
            // unsubscribe correctly because delegate equality compares target and method.
            if (!command.Cancelled && !command.RemoveOnEnd) return;

            this.MouseDown -= new MouseEventHandler(command.OnMouseDown);
            this.MouseUp -= new MouseEventHandler(command.OnMouseUp);
            this.MouseMove -= new MouseEventHandler(command.OnMouseMove);
            this.MouseWheel -= new MouseEventHandler(command.OnMouseWheel);
            this.KeyPress -= new KeyPressEventHandler(command.OnKeyPress);
            this.AfterDrawView -= new PaintEventHandler(command.OnGeoViewAfterDrawView);
            command.CommandEnd -= new EndCommandEventHandler(OnCommandEnd);
            // After detaching, the cursor follows the new top command. It falls back to the
            // default when the stack top is null or is still the ending command.
            if (commandStack.Peek() == null) this.Cursor = Cursors.Default;
            else
            {
                if (!commandStack.Peek().Equals(command)) this.Cursor = commandStack.Peek().Cursor;
                else this.Cursor = Cursors.Default;
            }

        }
        // --------------------------------------------------------------------------
        [Browsable(false)]
        public bool InEdit
        {
            get 
            {
                // Only the first Edit-class command returned by the stack is checked.
                Command[] C = commandStack.Peek(CommandClass.Edit);
                if (C.Length > 0) return C[0].IsActive;
                else return false;
            }
        }
        // --------------------------------------------------------------------------
        public Graphics GetGraphics()
        {
            // The caller owns the returned Graphics and must dispose it.
            return Graphics.FromHwnd(this.Handle);
        }
        // --------------------------------------------------------------------------
        public Coordinate GetSnapPoint(Coordinate location)        
        {
                // Snaps are searched around the location with one device pixel as tolerance. When
                // none is found, the input location is returned unchanged.
                activeDevice.Snaps.Calculate(location, activeDevice.PixelDimension);
                if (activeDevice.Snaps.FindSnap == null) return location;
                else return activeDevice.Snaps.FindSnap.FindPoint;
        }
        // --------------------------------------------------------------------------
        private double Distance(Point p1, Point p2)
        {
            // Euclidean pixel distance; for example, (0,0) to (3,4) gives 5.
            return Math.Sqrt(Math.Pow((p1.X - p2.X), 2) + Math.Pow((p1.Y - p2.Y), 2));
        }
        // --------------------------------------------------------------------------
        private void UpdateZoomPreviusNext()
        {
            // Called only from StartDraw when no history step is running. nextMBR is emptied
            // before the equality check, so even a redraw at an unchanged extent discards the
            // forward history.
            if (activeDevice == null) return;

            nextMBR.Clear();

            if (activeDevice.MBR == null) return;

            // An extent equal to the last recorded one is not pushed twice, so redraws without a
            // zoom leave prevMBR unchanged. A copy is kept: setting the scale or the centre
            // changes the device's extent in place.
            if (prevMBR.Count > 0) if (prevMBR[prevMBR.Count - 1].Equals(activeDevice.MBR)) return;
            prevMBR.Add(activeDevice.MBR.Clone());
            // Keeps at most 100 extents: adding a 101st drops the oldest.
            if (prevMBR.Count > 100) prevMBR.RemoveAt(0); //solo gli ultimi 100 zoom
            if (CollectionZoomChanged != null && !isDrawing) CollectionZoomChanged(AsZoomPrevious(), AsZoomNext());
        }
        // --------------------------------------------------------------------------
        public void ZoomPrevious()
        {
            // Example: prev [A,B,C] with C shown becomes prev [A,B] and next [C], and the device
            // shows B. mZoomActiv is raised around DrawMap so StartDraw neither records B again
            // nor clears nextMBR.
            if (prevMBR == null) return;

            if (activeDevice != null && prevMBR.Count > 1)
            {
                activeDevice.MBR = prevMBR[prevMBR.Count - 2];
                nextMBR.Add(prevMBR[prevMBR.Count - 1]);
                prevMBR.RemoveAt(prevMBR.Count - 1);
                if (nextMBR.Count > 100) nextMBR.RemoveAt(0);
                if (CollectionZoomChanged != null && !isDrawing) CollectionZoomChanged(AsZoomPrevious(), AsZoomNext());
                mZoomActiv = true;
                DrawMap();
                mZoomActiv=false;
            }
        }
        // --------------------------------------------------------------------------
        public bool AsZoomPrevious() { if (prevMBR.Count > 1) return true; else return false; }
        // --------------------------------------------------------------------------
        public bool AsZoomNext() { if (nextMBR.Count > 0) return true; else return false; }
        // --------------------------------------------------------------------------
        public void ZoomNext()
        {
            // Example: prev [A,B] and next [C] become prev [A,B,C] and next [], and the device
            // shows C. As in ZoomPrevious, mZoomActiv keeps the redraw out of the history.
            if (nextMBR == null) return;

            if (activeDevice != null && nextMBR.Count > 0)
            {
                prevMBR.Add(nextMBR[nextMBR.Count-1]);
                activeDevice.MBR = nextMBR[nextMBR.Count - 1];
                nextMBR.RemoveAt(nextMBR.Count - 1);
                if (prevMBR.Count > 100) prevMBR.RemoveAt(0);
                if (CollectionZoomChanged != null && !isDrawing) CollectionZoomChanged(AsZoomPrevious(), AsZoomNext());
                mZoomActiv = true;
                DrawMap();
                mZoomActiv = false;
            }
        }
        // --------------------------------------------------------------------------
        public bool IsLoad = false;
        // --------------------------------------------------------------------------
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Mouse input is dropped while the worker is busy, so commands do not act on an extent
            // that is being redrawn. The same guard applies to MouseUp, MouseLeave, MouseWheel and
            // MouseMove, but not to MouseHover.
            if (mapDrawer.IsBusy) return;

            base.OnMouseDown(e);
        }
        // --------------------------------------------------------------------------
        protected override void OnMouseHover(EventArgs e)
        {

            base.OnMouseHover(e);
        }
        // --------------------------------------------------------------------------
        protected override void OnMouseLeave(EventArgs e)
        {
            if (mapDrawer.IsBusy) return;

            base.OnMouseLeave(e);
        }
        // --------------------------------------------------------------------------
        protected override void OnMouseUp(MouseEventArgs e)
        {
            if (mapDrawer.IsBusy) return;

            base.OnMouseUp(e);
        }
        // --------------------------------------------------------------------------
        protected override void OnMouseWheel(MouseEventArgs e)
        {
            if (mapDrawer.IsBusy) return;

            base.OnMouseWheel(e);
        }
        // --------------------------------------------------------------------------
        protected override void OnMouseMove(MouseEventArgs e)
        {
            if (mapDrawer.IsBusy) return;
            _mouseX = e.X;
            _mouseY = e.Y;
            base.OnMouseMove(e);

            if (activeDevice != null && GeoMouseMove!=null)
            {
                // The pixel position is turned into map coordinates. GeoMouseMove fires after the
                // base MouseMove handlers, so wired commands see the move first.
                Coordinate P=activeDevice.TransformPoint(e.Location);
                GeoMouseEventArgs e1 = new GeoMouseEventArgs(e.Button, e.Clicks, P.X, P.Y, e.Delta);
                GeoMouseMove(this, e1);
            }
        }

        // --------------------------------------------------------------------------
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            //nop
        }
        // --------------------------------------------------------------------------
        protected override void OnPaint(PaintEventArgs e)
        {
            // Raised on every paint, before anything is drawn, even when no valid buffer exists.
            if (BeforeDrawView != null)
                BeforeDrawView(this, e);

            // The buffer is painted only when a device exists and its buffer is valid; otherwise
            // the client area is filled with BackColor.
            bool b = true;
            if (activeDevice != null)
            {
                if (!activeDevice.BufferIsValid) b = false;
            }
            else { b = false; }

            if (b)
            {
                // The buffer is copied each paint and the previous copy is disposed.
                // BeforeBufferSave handlers draw onto the copy, so the device buffer is never
                // changed and their overlays are redrawn on every paint.
                currentBuffer = activeDevice.Buffer;
                try
                {
                    if (CurrentBufferAfterDraw != null) CurrentBufferAfterDraw.Dispose();
                    CurrentBufferAfterDraw = new Bitmap(currentBuffer);
                    Graphics g = Graphics.FromImage(CurrentBufferAfterDraw);
                    OnBeforeBufferSave(new PaintEventArgs(g, e.ClipRectangle));
                    g.Dispose();

                    // An Empty bufferRectangle means an unscaled draw at Offset; otherwise the
                    // image is scaled into bufferRectangle.
                    if (bufferRectangle == Rectangle.Empty)
                    {
                        try
                        {
                            if (Offset != Point.Empty) //reperto disegnato in movimento: la buffer non cambia coordinate, evidenzio l'offest dello spostamento.
                                e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
                            e.Graphics.DrawImageUnscaled(CurrentBufferAfterDraw, Offset);
                        }
                        catch
                        { }
                    }
                    else
                    {
                        try
                        {
                            e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);
                            // The source is the whole device buffer, so an 800x600 buffer drawn
                            // into a 400x300 bufferRectangle appears at half size. Drawing errors
                            // are swallowed, and AfterDrawView still runs.
                            e.Graphics.DrawImage(CurrentBufferAfterDraw, bufferRectangle, new Rectangle(0, 0, activeDevice.Buffer.Width, activeDevice.Buffer.Height), GraphicsUnit.Pixel);
                        }
                        catch
                        { }
                    }
                }
                catch { }
            }
            else e.Graphics.FillRectangle(new SolidBrush(this.BackColor), this.ClientRectangle);

            // AfterDrawView handlers, including every command added through AddCommand, draw over
            // the painted image using the screen Graphics.
            OnAfterDrawView(e);
        }
        // --------------------------------------------------------------------------
        public void SuspendLayout()
        {
            // Hides Control.SuspendLayout, so only calls made through a GeoView reference pause
            // the resize redraw.
            base.SuspendLayout();
            isActiveResize = false;
        }
        // --------------------------------------------------------------------------
        public void ResumeLayout()
        {
            base.ResumeLayout();
            isActiveResize = true;
        }
        // --------------------------------------------------------------------------
        protected override void OnClientSizeChanged(EventArgs e)
        {
            // Calls the base OnResize directly because this class overrides OnResize with an empty
            // body, so Resize subscribers are reached from here.
            base.OnResize(e);

            // A redraw is skipped when AutoRedraw is off, or when the owning form is minimized.
            // For an MDI child, the MDI parent's state is checked instead.
            if (!mAutoRedraw) return;
            if (this.ParentForm != null)
            {
                if (this.ParentForm.IsMdiChild)
                {
                    if (this.ParentForm.MdiParent != null) if (this.ParentForm.MdiParent.WindowState == FormWindowState.Minimized) return;
                }
                else
                {
                    if (this.ParentForm.WindowState == FormWindowState.Minimized) return;
                }
            }

            // Both sides must be under 20 pixels to skip. For example, a 10x300 client area is
            // still redrawn.
            if (this.ClientSize.Width < 20 && this.ClientSize.Height < 20) return;

            // _prevClientSize is updated only after a rebuild. A change made while resize is
            // suspended is therefore picked up by the next call once it resumes.
            if (_prevClientSize == this.ClientSize) return;
            if (!isActiveResize) return;

            UpdateDeviceSize();
            StartDraw();

            _prevClientSize = this.ClientSize;
            
        }
        // --------------------------------------------------------------------------
        public void UpdateClientSize()
        {
            // Same checks as OnClientSizeChanged, minus the AutoRedraw and minimized tests. It
            // lets callers apply a size change after ResumeLayout.
            if (this.ClientSize.Width < 20 && this.ClientSize.Height < 20) return;

            if (_prevClientSize == this.ClientSize)return;
            if (!isActiveResize) return;

            UpdateDeviceSize();
            StartDraw();

            _prevClientSize = this.ClientSize;
        }
        // --------------------------------------------------------------------------
        protected override void OnResize(EventArgs e)
        {
        }

        // --------------------------------------------------------------------------
        public void DrawElements(IRenderer renderer, RendererElement[] elements)
        {
            // Draws directly on the window, not into the buffer, so the next paint from the buffer
            // covers it. The Graphics is created and disposed here.
            Graphics g = Graphics.FromHwnd(this.Handle);
            DrawElements(renderer, elements, g);
            g.Dispose();
        }
        public void DrawElements(IRenderer renderer, RendererElement[] elements, Graphics g)
        {
            // The renderer is set up once for all elements and disposed afterwards; it must
            // implement IDisposable, because the cast throws otherwise.
            renderer.SetupRenderer();
            for (int k = 0; k < elements.Length; k++)
            {
                renderer.Draw(g, elements[k]);
            }
            ((IDisposable)renderer).Dispose();
        }

        // --------------------------------------------------------------------------
        public void DrawElements(IRenderer renderer, List<Geometry> elements)
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            DrawElements(renderer, elements, g);
            g.Dispose();
        }
        // --------------------------------------------------------------------------
        public void DrawElements(IRenderer renderer, List<Geometry> elements, Graphics g)
        {

            renderer.SetupRenderer();
            int c = 0;
            foreach (Geometry gel in elements)
            {
                try
                {
                    // Each geometry is converted to screen coordinates by the device. A geometry
                    // that fails is skipped and the rest are still drawn.
                    renderer.Draw(g, activeDevice.TranformGeometry(gel));
                }
                catch { }
                c++;
            }
            ((IDisposable)renderer).Dispose();
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, RendererElement item)
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            DrawElement(renderer, item, g);
            g.Dispose();
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, RendererElement item, Graphics g)
        {
            // An element with no points returns before SetupRenderer, so in that case the renderer
            // is neither set up nor disposed.
            if (item.Points == null || item.Points.Count == 0) return;

            renderer.SetupRenderer();
            renderer.Draw(g, item);
            ((IDisposable)renderer).Dispose();
        }

        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, Geometry gel)
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            DrawElement(renderer, gel, g);
            g.Dispose();
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, Geometry gel, Graphics g)
        {
            try
            {
                // Any failure in converting or drawing is swallowed, and nothing is drawn.
                DrawElement(renderer, activeDevice.TranformGeometry(gel), g);
            }
            catch { }
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, Geometry gel, Graphics g, string label)
        {
            try
            {
                RendererElement ri=activeDevice.TranformGeometry(gel);
                // The label text is attached to the converted element before drawing.
                ri.Label = new RendererLabel(label);
                DrawElement(renderer, ri, g);
            }
            catch { }
        }
        // --------------------------------------------------------------------------
        public RendererElement TranformGeometry(Geometry gel)
        {
            // Returns null when the device cannot convert the geometry.
            RendererElement ri = null;
            try
            {
                ri = activeDevice.TranformGeometry(gel);
            }
            catch { }
            return ri;
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, List<Coordinate> points)
        {
            Graphics g = Graphics.FromHwnd(this.Handle);
            DrawElement(renderer, points, g);
            g.Dispose();
        }
        // --------------------------------------------------------------------------
        public void DrawElement(IRenderer renderer, List<Coordinate> points, Graphics g)
        {
            try
            {
                // The points are drawn as a single line through them, in list order.
                DrawElement(renderer, activeDevice.TranformGeometry(new LineString(points.ToArray())), g);
            }
            catch { }
        }

        // --------------------------------------------------------------------------
        internal void StartDraw()
        {
            // Nothing happens without a map or a device.
            if (map == null) 
                return;
            if (activeDevice == null) 
                return;

            if (isAsync)
            {
                // While a draw runs, the request is only flagged; the completion handler starts
                // the next run.
                if (mapDrawer.IsBusy)
                {
                    isWaitingDraw = true;
                    mapDrawer.CancelAsync();
                }
                else
                {
                    // Skipped during ZoomPrevious and ZoomNext, which raise mZoomActiv themselves.
                    // mZoomActiv is also raised around the call so nested StartDraw calls do not
                    // record twice.
                    if (!mZoomActiv)
                    {
                        mZoomActiv = true;
                        UpdateZoomPreviusNext();
                        mZoomActiv = false;
                    }
                    if (!mapDrawer.IsBusy) mapDrawer.RunWorkerAsync();
                }
            }
            else
            {
                if (!mZoomActiv)
                {
                    mZoomActiv = true;
                    UpdateZoomPreviusNext();
                    mZoomActiv = false;
                }
                // The synchronous path draws on the calling thread before returning.
                DrawMapSync();
            }
        }
        // --------------------------------------------------------------------------
        public void StopDraw()
        {
            mapDrawer.CancelAsync();
        }
        // --------------------------------------------------------------------------
        public void DrawMapSync()
        {
            if (map == null)
            {
                return;
            }
            if (activeDevice == null)
            {
                return;
            }
            // Cancels any background draw and waits for it, pumping messages so that the worker's
            // marshalled drawing and its completion can run. It then draws directly on this
            // thread.
            if (mapDrawer.IsBusy)
            {
                mapDrawer.CancelAsync();
                while (mapDrawer.IsBusy)
                {
                    Application.DoEvents();
                }
            }

            // Called with null arguments; on the UI thread InvokeRequired is false, so the body
            // runs inline.
            mapDrawer_DoWork(null, null);
        }
        // --------------------------------------------------------------------------
        public void DrawMap()
        {

            // Same as StartDraw, so a redraw also records the extent unless a history step is
            // running.
            if (map == null)
            {
                return;
            }
            if (activeDevice == null)
            {
                return;
            }

            StartDraw();
        }
        // --------------------------------------------------------------------------
        private void DrawMap(Map map)
        {
            // Skips maps with no themes and devices with no extent. BeforeDrawMap and AfterDrawMap
            // are raised only when drawing actually happens.
            if (map==null)return;
            if (map.Themes == null) return;
            if (map.Themes.Count == 0) return;
            if (activeDevice.MBR == null) return;
            

            if (BeforeDrawMap != null) BeforeDrawMap(this, new EventArgs());

           
            isDrawing = true;
            activeDevice.DrawMap(map);
            isDrawing = false;
            
            if (AfterDrawMap != null) AfterDrawMap(this, new EventArgs());
        }

        // --------------------------------------------------------------------------
        internal void DrawMapInternal(Map map)
        {
            // Themes are visited in list order. A theme is drawn only if visible and if the
            // current scale lies within MinScale..MaxScale inclusive. For example, with
            // 1000..50000, a scale of 25000 is drawn and 60000 is skipped.
            if (map == null) return;
            if (map.Themes == null) return;
            if (map.Themes.Count == 0) return;
            if (activeDevice.MBR == null) return;
            // Kept for DrawTheme, which reads the coordinate system from it.
            _map = map;
           foreach (Theme theme in map.Themes)
            {

                if (!theme.Visible) continue; //la theme è visibile??

                if (theme.MinScale > activeDevice.CurrentScale) continue; //rientra nella scala??
                if (theme.MaxScale < activeDevice.CurrentScale) continue; //rientra nella scala??

                // A theme with a Level is drawn itself. Otherwise a referenced map is drawn
                // through DrawMap, which also raises the map events.
                if (theme.Level != null) DrawTheme(theme); //disegna il tema e prosegui il loop
                else
                    if (theme.RefMap != null) DrawMap(theme.RefMap); // disegna la mappa e prosegui il loop


            }



        }
        // --------------------------------------------------------------------------
        internal void DrawTheme(Theme theme)
        {
            isDrawing = true;
            IGeoDataReader r = null;
            try
            {
                // The second argument is map units per pixel. For example, an extent 2000 wide in
                // a 1000-pixel buffer gives 2. The SRID is passed as a string, or null when the
                // map has no coordinate system.
                r = theme.Read(activeDevice.MBR, activeDevice.MBR.Width / activeDevice.Buffer.Width, _map.CoordinateSystem != null ? _map.CoordinateSystem.AuthoritySRID.ToString() : null);
                activeDevice.Draw(r, theme.RENDERER, theme.Snap);
                if (r != null)
                {
                    // Errors are stored on the theme instead of being thrown: the reader's own
                    // error when it returns, or the exception message when reading or drawing
                    // throws.
                    theme.ThemeError = r.Error;
                    r.Close();
                }
            }
            catch (Exception e)
            {
                theme.ThemeError = e.Message;
            }
            isDrawing = false;
        }
        // --------------------------------------------------------------------------
        public void UpdateDeviceSize()
        {
            // The device is replaced by one sized to the new client area. It keeps the old extent,
            // or an empty envelope when there was none. The old buffer is lost, so callers follow
            // this with StartDraw.
            Envelope mbr = new Envelope();
            if(activeDevice != null && activeDevice.MBR != null) mbr = activeDevice.MBR;
            activeDevice = new ScreenDevice(this.ClientSize.Width, this.ClientSize.Height);
            activeDevice.MBR = mbr;
            
        }
        // --------------------------------------------------------------------------
        private BackgroundWorker mapDrawer;
        /// <summary>
        /// The painted copy of the device buffer, owned and disposed by OnPaint.
        /// </summary>
        internal Bitmap CurrentBufferAfterDraw = null;
        /// <summary>
        /// Raised while a history step redraws, so StartDraw does not record or clear the history.
        /// </summary>
        private bool mZoomActiv = false;
        private Map _map = null;
        // --------------------------------------------------------------------------
        private bool mAutoRedraw = true;
        // --------------------------------------------------------------------------
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),Browsable(false)]
        public bool AutoRedraw
        {
            get
            {
                return mAutoRedraw;
            }
            set
            {
                mAutoRedraw = value;
            }
        }
        // --------------------------------------------------------------------------
        private void mapDrawer_DoWork(object sender, DoWorkEventArgs e)
        {
            // Runs on the worker thread but marshals the whole body to the UI thread and blocks
            // until it ends. The drawing itself therefore happens on the UI thread, and
            // RunWorkerCompleted fires afterwards.
            if (this.InvokeRequired)
            {
                MethodInvoker del = delegate { mapDrawer_DoWork(sender, e); };
                this.EndInvoke(this.BeginInvoke(del));
            }
            else
            {
                Cursor ppp;
                try
                {
                    ppp = this.Cursor;
                    // The AppStarting cursor is shown during the draw, and the previous cursor is
                    // restored before the view refreshes.
                    UpdateCursor(Cursors.AppStarting);
                    // The buffer is reset before every draw, so each run starts from a blank
                    // image.
                    activeDevice.ResetBuffer();
                    DrawMap(map);
                    UpdateCursor(ppp);
                    RefreshView();
                }
                catch { }
            }
        }
        // --------------------------------------------------------------------------
        private void mapDrawer_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // Offset is cleared so the next paint shows the new buffer at the origin. A flagged
            // request starts one more run before the view refreshes.
            Offset = Point.Empty;          
            isDrawing=false;
            if (isWaitingDraw)
            {
                isWaitingDraw = false;
                mapDrawer.RunWorkerAsync();
            }

            RefreshView();
        }
        // --------------------------------------------------------------------------
        private void OnAfterDrawView(PaintEventArgs e)
        {
            if (AfterDrawView != null)
                AfterDrawView(this, e);
        }
        // --------------------------------------------------------------------------
        private void OnBeforeBufferSave(PaintEventArgs e)
        {
            if (BeforeBufferSave != null)
                BeforeBufferSave(this, e);
        }
        // --------------------------------------------------------------------------
        private bool CommandZoomActive()
        {
            return false;
        }
        // --------------------------------------------------------------------------
        delegate void UpdateCursorCallback(Cursor c);
        private void UpdateCursor(Cursor c)
        {
            // Marshals to the UI thread when needed. Failures of the marshalled call are
            // swallowed.
            if (this.InvokeRequired)
            {
                UpdateCursorCallback d = new UpdateCursorCallback(UpdateCursor);
                try
                {
                this.Invoke(d, new object[] { c });
                }
                catch { }
            }
            else
            {
                this.Cursor = c;
            }
        }
        // --------------------------------------------------------------------------
        delegate void RefreshViewCallback();
        public void RefreshView()
        {
            // Does nothing before the window handle exists. Otherwise it repaints synchronously,
            // marshalling through Invoke from other threads.
            if (!this.Created) return;
            if (this.InvokeRequired)
            {
                RefreshViewCallback d=new RefreshViewCallback(RefreshView);
                this.Invoke(d);
            }
            else
            {
                this.Refresh();
            }
        }
        // --------------------------------------------------------------------------
        delegate void DrawFlashElementCallback(Geometry gel);
    }


}
