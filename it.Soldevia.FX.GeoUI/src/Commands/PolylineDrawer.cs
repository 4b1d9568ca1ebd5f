/*
 * Lets the user build a polyline, or a polygon when closed, by clicking on the map view, and keeps
 * the vertices in map coordinates. A left click adds a snapped point, and reaching a positive
 * MaxPoints ends the command. A right click or Return finishes the shape, Escape cancels it, and
 * Backspace drops the last vertex. While drawing, the fixed part is drawn with the element
 * renderer. A rubber-band segment from the last vertex to the cursor is drawn with an XOR
 * grid-mode renderer, which is handed the view's buffer before each draw. GeoElement turns the
 * collected coordinates into a LineString or a Polygon.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;
using System.Collections.Generic;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public sealed class PolylineDrawer : Command
    {
        
        /// <summary>
        /// A value of zero or less means no vertex limit; AddPoint ends the command when the count
        /// equals a positive value.
        /// </summary>
        private int _maxpoints = -1;
        private bool _isclosed = false;
        private LineRenderer _elementrenderer;
        private Geometry _element;
        private bool _showDistance;
        private List<Coordinate> coordinates = new List<Coordinate>();
        private DlgPolylineDrawer _dialog;

        public event EventHandler VertexAdd;

        public PolylineDrawer()
        {
            _elementrenderer = new LineRenderer();
            // Rubber-band segments go through this XOR renderer, while the finished part of the
            // shape uses _elementrenderer.
            XorLineRenderer rend = new XorLineRenderer(XorLineRenderer.DrawMode.DM_Grid);
            rend.LineWidth = 1;
            rend.LineStyle = DashStyle.Solid;
            rend.AntiAlias = false;
            _renderer = rend;
            _cursor = Cursors.Cross;
            _item = null;
            _showDistance = false;
        }

        public override bool ShowToolbar
        {
            get
            {
                return base.ShowToolbar;
            }
            set
            {
                if (value == base.ShowToolbar) return;
                base.ShowToolbar = value;
            }
        }

        public bool ShowDistance { get { return _showDistance; } set { _showDistance = value; } }

        /// <summary>
        /// The chained default constructor sets up the XOR renderer and the cross cursor; this
        /// constructor then sets the limit, the closed flag and the element renderer.
        /// </summary>
        public PolylineDrawer(int maxpoints, bool closed, LineRenderer rendererElement)
            : this()
        {
            _maxpoints = maxpoints;
            _elementrenderer = rendererElement;
            _isclosed = closed;
        }

        public PolylineDrawer(int maxpoints, bool closed, LineRenderer rendererElement, Coordinate FirstPoint)
            : this(maxpoints, closed, rendererElement)
        {
            _maxpoints = maxpoints;
            _elementrenderer = rendererElement;
            _isclosed = closed;
            // At construction _parent is still null, so AddPoint only stores the point and raises
            // its event, then returns before any drawing.
            if (FirstPoint != null) AddPoint(FirstPoint);
        }

        public PolylineDrawer(int maxpoints, bool closed, LineRenderer rendererElement, List<Coordinate> FirstPoints)
            : this(maxpoints, closed,rendererElement)
        {
            _maxpoints = maxpoints;
            _elementrenderer = rendererElement;
            _isclosed = closed;
            if (FirstPoints != null && FirstPoints.Count > 0)
            {
                foreach (Coordinate c in FirstPoints)
                    AddPoint(c);
            }
        }


        public int MaxPoints { get { return _maxpoints; } set { _maxpoints = value; } }
        public bool IsClosed { get { return _isclosed; } set { _isclosed = value; } }
        public LineRenderer ElementRenderer { get { return _elementrenderer; } set { _elementrenderer = value; } }
        public Geometry GeoElement
        {
            get
            {
                // Fewer than two vertices gives null, and a closed shape needs at least three.
                if (coordinates.Count <= 1) return null;
                if (_isclosed)
                {
                    if (coordinates.Count <= 2) return null;
                    // When the first and last entries differ, a copy with the first coordinate
                    // appended closes the ring, so A,B,C becomes A,B,C,A; otherwise the list is
                    // used as it stands.
                    if (coordinates[0] != coordinates[coordinates.Count - 1])
                    {
                        return new Polygon(new LinearRing(new List<Coordinate>(coordinates) { coordinates[0]}.ToArray()));
                    }
                    else
                        return new Polygon(new LinearRing(coordinates.ToArray()));
                }
                else
                    return new LineString(coordinates.ToArray());
            }
        }
        public override CommandClass Class { get { return CommandClass.Edit; } }

        /// <summary>
        /// The sender must be a GeoView or the cast throws; all vertices are turned to screen space
        /// by the active device and drawn with the element renderer.
        /// </summary>
        public override void Process(object sender)
        {
            if (coordinates.Count == 0) return;
            GeoView gv = (GeoView)sender;
            _item = gv.activeDevice.TranformGeometry(coordinates);
            gv.activeDevice.Draw(_item, _elementrenderer);
        }

        public override void AddPoint(Coordinate point)
        {
            if (!_active) return;
            coordinates.Add(point);
            // With a positive limit, the point that reaches it ends the command instead of raising
            // VertexAdd; for example, with MaxPoints 2 the second click ends the command.
            if (coordinates.Count == _maxpoints && _maxpoints > 0)
                OnCommandEnd();
            else
                OnVertexAdd();

            if (_showDistance) ((Control)_parent.GeoView.InfoToolTip).Visible = false;

            // Without a parent there is no view to draw on, so only the vertex list changes.
            if (_parent == null) return;
            _item = new RendererElement();
            // A zero-length segment at the cursor is drawn first. When a previous vertex exists,
            // the new fixed segment from it to the cursor is drawn with the element renderer, and
            // then the XOR item is drawn again.
            _item.Points.Add(new Point(_parent.GeoView.MouseX, _parent.GeoView.MouseY));
            _item.Points.Add(new Point(_parent.GeoView.MouseX, _parent.GeoView.MouseY));
            DrawRendererItem();
            if (coordinates.Count > 1)
            {
                _item = new RendererElement();
                _item.Points.Add(_parent.GeoView.activeDevice.TransformPoint(coordinates[coordinates.Count - 2]));
                _item.Points.Add(new Point(_parent.GeoView.MouseX, _parent.GeoView.MouseY));
                _parent.GeoView.DrawElement(_elementrenderer, _item);
            }
            DrawRendererItem();
        }

        /// <summary>
        /// Expects _item to hold the segment start at index 0 and the cursor at index 1. For a
        /// closed shape with two or more vertices, the first vertex is appended, so the band also
        /// shows the closing edge back to the start.
        /// </summary>
        private void DrawRendererItem()
        {
            if ((_isclosed && coordinates.Count > 1))
            {
                _item.Points.Add(_parent.GeoView.activeDevice.TransformPoint(coordinates[0]));
            }

            if (_renderer.Type == RendererType.XorLineRenderer)
            {
                XorLineRenderer rend = (XorLineRenderer)_renderer;
                rend.Buffer = _parent.GeoView.CurrentBufferAfterDraw;
            }
            _parent.GeoView.DrawElement(_renderer, _item);

            if (_showDistance && coordinates.Count > 0)
            {
                // The cursor point is turned from screen back to map units, so the distance from the
                // last vertex is in map units.
                Coordinate a = _parent.GeoView.activeDevice.TransformPoint(_item.Points[1]);
                double d = a.Distance(coordinates[coordinates.Count - 1]);
                // The distance is shown with three decimals, so 12.3456 is shown as 12.346.
                _parent.GeoView.InfoToolTip.Present(_parent.GeoView, d.ToString("0.000"));
            }            
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            // On each move, the fixed polyline is redrawn and the band runs from the last vertex
            // to the mouse location.
            if (coordinates.Count > 0)
            {
                _item = _parent.GeoView.activeDevice.TranformGeometry(coordinates);
                _parent.GeoView.DrawElement(_elementrenderer, _item);
                _item = new RendererElement();
                _item.Points.Add(_parent.GeoView.activeDevice.TransformPoint(coordinates[coordinates.Count - 1]));
                _item.Points.Add(e.Location);
                DrawRendererItem();
            }

            // The snap search runs only while snaps are on; it gets the mouse position in map
            // units and the pixel size, which scales the search radius.
            if (!_parent.GeoView.activeDevice.Snaps.Active) return;

            _parent.GeoView.activeDevice.Snaps.Calculate(_parent.GeoView.activeDevice.TransformPoint(e.Location), _parent.GeoView.activeDevice.PixelDimension);
            // The previous snap marker is cleared before the new one is drawn, so only the current
            // hit stays marked.
            if (_parent.GeoView.activeDevice.Snaps.OldSnap != null)
                _parent.GeoView.activeDevice.Snaps.OldSnap.ClearDraw(_parent.GeoView);
            if (_parent.GeoView.activeDevice.Snaps.FindSnap != null)
                _parent.GeoView.activeDevice.Snaps.FindSnap.Draw(_parent.GeoView);
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            if (e.Button == MouseButtons.Left)
            {
                // The clicked screen point is converted to map units and passed through
                // GetSnapPoint before it is stored.
                Coordinate newPoint = _parent.GeoView.GetSnapPoint(_parent.GeoView.activeDevice.TransformPoint(e.Location));
                AddPoint(newPoint);
            }
            else
            {
                if (e.Button == MouseButtons.Right)
                {
                    // The appended entry is the same object as the first, so GeoElement finds the
                    // ends equal and uses the list as the ring without adding another copy.
                    if (_isclosed && coordinates.Count > 3) // Add last {x,y} coordinate.
                    {
                        coordinates.Add(coordinates[0]);
                    }
                    if (_showDistance) ((Control)_parent.GeoView.InfoToolTip).Visible = false;
                    OnCommandEnd();
                }
                // Any button other than left repaints the view, including buttons that end
                // nothing.
                _parent.GeoView.Refresh();
            }
        }
     
        private void OnVertexAdd() 
        {
            if (VertexAdd != null) VertexAdd(this, new EventArgs());
        }

        /// <summary>
        /// After each view paint, the fixed part is drawn onto the paint Graphics, and the band is
        /// redrawn from the last vertex to the stored mouse position.
        /// </summary>
        public override void OnGeoViewAfterDrawView(object sender, PaintEventArgs e)
        {
            if (!_active) return;
            if (coordinates == null) return;
            if (coordinates.Count == 0) return;
            _item = _parent.GeoView.activeDevice.TranformGeometry(coordinates);
            _parent.GeoView.DrawElement(_elementrenderer, _item, e.Graphics);
            if (coordinates.Count > 0)
            {
                _item = new RendererElement();
                _item.Points.Add(_parent.GeoView.activeDevice.TransformPoint(coordinates[coordinates.Count - 1]));
                _item.Points.Add(new Point(_parent.GeoView.MouseX, _parent.GeoView.MouseY));
                DrawRendererItem();
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            if (e.KeyChar == 13)  //RETURN KEY
            {
                if (_isclosed && coordinates.Count > 3) // Add last {x,y} coordinate.
                {
                    coordinates.Add(coordinates[0]);
                }

                if (_showDistance) ((Control)_parent.GeoView.InfoToolTip).Visible = false;
                OnCommandEnd();
            }
            if (e.KeyChar == 27) //ESC KEY
            {
                // Escape marks the command cancelled, so Cancelled reads true for CommandEnd
                // listeners.
                _element = null;
                if (_showDistance) ((Control)_parent.GeoView.InfoToolTip).Visible = false;
                _cancelled = true;
                OnCommandEnd();
            }

            if (e.KeyChar == 8) //Backspace KEY
            {
                if (coordinates.Count == 0) return;
                coordinates.RemoveAt(coordinates.Count - 1);
                // Removal also raises VertexAdd, so listeners receive it as a general
                // vertex-change notice before the view is refreshed.
                OnVertexAdd();
                _parent.GeoView.Refresh();
            }
        }
    }
}
