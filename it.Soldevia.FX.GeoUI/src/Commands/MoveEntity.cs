using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// Spostamento di entità
    /// </summary>
    public sealed class MoveEntity : Command
    {
        //variabili private
        private LineRenderer _elementrenderer;
        /// <summary>
        /// Assigned only by Escape, which clears it; Process draws the current coordinates instead.
        /// </summary>
        private Geometry _element;
        private int _maxpoints = 1;
        private bool _isclosed = false;
        private bool _showDistance;
        /// <summary>
        /// Current translated copy of basecoordinates; rebuilt from scratch on every move and
        /// left-button release, emptied by right button and Escape.
        /// </summary>
        private List<Coordinate> coordinates = new List<Coordinate>();
        /// <summary>
        /// Untouched originals, so each drag offset is measured from the start position and errors
        /// do not accumulate.
        /// </summary>
        private List<Coordinate> basecoordinates = new List<Coordinate>();
        /// <summary>
        /// Anchor of the drag vector; stays null when the list constructor receives null or an
        /// empty list, so the mouse handlers must not run their offset code then.
        /// </summary>
        private Coordinate basePoint = null;
        private DlgPolylineDrawer _dialog;

        public MoveEntity()
        {
            //inizializzazioni
            _elementrenderer = new LineRenderer();
            // Windows XOR drawing lets the rubber line be erased by drawing it a second time over
            // the same buffer.
            _renderer = new XorLineRenderer(XorLineRenderer.DrawMode.WindowsXor) { LineWidth = 1, LineStyle = System.Drawing.Drawing2D.DashStyle.Solid, AntiAlias=false };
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

        public bool ShowDistance
        {
            get { return _showDistance; }
            set { _showDistance = value; }
        }

        //costruttore normale
        public MoveEntity(Coordinate movePoint, LineRenderer elementRenderer)
            : this()
        {
            _maxpoints = 2;
            _isclosed = false;
            //memorizza input
            _elementrenderer = elementRenderer;
            // This constructor fills both coordinates and basecoordinates with the single point,
            // so each mouse move has a vertex to translate and draw.
            coordinates.Add(movePoint);
            basecoordinates.Add(movePoint);
            basePoint = movePoint;
        }

        //costruttore con più punti
        public MoveEntity(List<Coordinate> movePoints, LineRenderer elementRenderer)
            : this()
        {
            _maxpoints = 2;
            _isclosed = false;
            //memorizza input
            _elementrenderer = elementRenderer;
            if (movePoints != null && movePoints.Count > 0)
            {
                basePoint = movePoints[0];
                coordinates.AddRange(movePoints);
                basecoordinates.AddRange(movePoints);
            }
        }

        /// <summary>
        /// Ottiene o imposta il numero max di punti
        /// </summary>
        public int MaxPoints
        {
            get { return _maxpoints; }
            set { _maxpoints = value; }
        }

        /// <summary>
        /// Ottiene o imposta la default condizione di chiusura
        /// </summary>
        public bool IsClosed
        {
            get { return _isclosed; }
            set { _isclosed = value; }
        }
        //renderer owns
        public LineRenderer ElementRenderer
        {
            get { return _elementrenderer; }
            set { _elementrenderer = value; }
        }

        public Geometry GeoElement
        {
            get
            {
                // When IsClosed is set, the first point is appended again to close the ring, e.g. A,B,C becomes A,B,C,A.
                return coordinates.Count > 0 ? new LineString((_isclosed ? new List<Coordinate>(coordinates) { coordinates[0] } : new List<Coordinate>(coordinates)).ToArray()) : null;
            }
        }

        public override CommandClass Class { get { return CommandClass.Edit; } }

        public override void Process(object sender)
        {
            // Nothing to draw until a start point has been supplied.
            if (coordinates.Count == 0) return;
            it.Soldevia.FX.GeoUI.Controls.GeoView geoView = (it.Soldevia.FX.GeoUI.Controls.GeoView)sender;
            _item = geoView.activeDevice.TranformGeometry(coordinates);
            geoView.activeDevice.Draw(_item, _elementrenderer);
        }

        //disegno elementi
        public override void AddPoint(Coordinate point)
        {
            if (!_active) return;
            DrawRendererItem();
        }

        private void DrawRendererItem()
        {
            if (_renderer.Type == RendererType.XorLineRenderer)
            {
                //aggiorna buffer di disegno
                XorLineRenderer renderer = (XorLineRenderer)_renderer;
                // The XOR renderer must work on the buffer as it stands after the latest map draw,
                // otherwise erasing leaves traces.
                renderer.Buffer = _parent.GeoView.CurrentBufferAfterDraw;
            }
            _parent.GeoView.DrawElement(_renderer, _item);
            if (_showDistance && coordinates.Count > 0)
            {
                // The last screen point of the item is converted back to map units so the distance
                // is measured in the same units as coordinates.
                Coordinate mousePoint = _parent.GeoView.activeDevice.TransformPoint(_item.Points[_item.Points.Count - 1]);
                double distance = mousePoint.Distance(coordinates[coordinates.Count - 1]);
                _parent.GeoView.InfoToolTip.Present(_parent.GeoView,distance.ToString("0.000"));
            }
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            //cerca punto di snap
            if (coordinates.Count > 0)
            {
                //aggiorna item corrente e disegnalo
                //calcola il vettore di spostamento del punto
                Coordinate snapPoint = _parent.GeoView.GetSnapPoint(_parent.GeoView.activeDevice.TransformPoint(e.Location));
                // Offset = snapped cursor minus base point; e.g. base (10,5) and snap (13,9) give
                // (3,4), applied to every original vertex.
                double offsetX = snapPoint.X - basePoint.X;
                double offsetY = snapPoint.Y - basePoint.Y;
                //sposto le coordinate di offsetX e offsetY
                _item = _parent.GeoView.activeDevice.TranformGeometry(coordinates);
                //init
                coordinates.Clear();
                //legge e modifica
                foreach (Coordinate coordinate in basecoordinates)
                {
                    //nuova coordinata traslata
                    Coordinate newPoint = new Coordinate(coordinate.X + offsetX, coordinate.Y + offsetY);
                    //agiunge coordinata traslata
                    coordinates.Add(newPoint);
                }
                _item = new RendererElement();
                _item = _parent.GeoView.activeDevice.TranformGeometry(coordinates);
                // Prepends the raw cursor pixel so the rubber line runs from the mouse to the
                // translated shape.
                _item.Points.Insert(0, e.Location);
                //disegna renderer corrente
                DrawRendererItem();
            }
            // Snap markers are refreshed after the preview: the old marker is erased before the
            // new one is drawn.
            if (!_parent.GeoView.activeDevice.Snaps.Active) return;
            _parent.GeoView.activeDevice.Snaps.Calculate(_parent.GeoView.activeDevice.TransformPoint(e.Location), _parent.GeoView.activeDevice.PixelDimension);
            if (_parent.GeoView.activeDevice.Snaps.OldSnap != null) _parent.GeoView.activeDevice.Snaps.OldSnap.ClearDraw(_parent.GeoView);
            if (_parent.GeoView.activeDevice.Snaps.FindSnap != null) _parent.GeoView.activeDevice.Snaps.FindSnap.Draw(_parent.GeoView);
        }
        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            //verifica click su pulsante sinistro
            if (e.Button == MouseButtons.Left)
            {
                //calcola il vettore di spostamento del punto
                Coordinate snapPoint = _parent.GeoView.GetSnapPoint(_parent.GeoView.activeDevice.TransformPoint(e.Location));
                // Same offset rule as the mouse move, so the committed position matches the last
                // preview.
                double offsetX = basePoint == null ? 0 : snapPoint.X - basePoint.X;
                double offsetY = basePoint == null ? 0 : snapPoint.Y - basePoint.Y;
                //init
                coordinates.Clear();
                //legge e modifica
                foreach (Coordinate coordinate in basecoordinates)
                {
                    //nuova coordinata traslata
                    Coordinate newPoint = new Coordinate(coordinate.X + offsetX, coordinate.Y + offsetY);
                    //agiunge coordinata traslata
                    coordinates.Add(newPoint);
                }
                OnCommandEnd();
            }
            if (e.Button == MouseButtons.Right)
            {
                //pulizia
                coordinates.Clear();
                OnCommandEnd();
            }
            //ridisegno
            _parent.GeoView.Refresh();
        }

        #region events

        //nuovo punto aggiunto
        public event EventHandler VertexAdd;

        //oncommandadd nuovo punto comando
        // fire event
        private void OnVertexAdd()
        {
            if (VertexAdd != null)
                VertexAdd(this, new EventArgs());
        }
        #endregion

        public override void OnGeoViewAfterDrawView(object sender, PaintEventArgs e)
        {
            if (!_active) return;
            if (coordinates == null) return;
            if (coordinates.Count == 0) return;
            _item = _parent.GeoView.activeDevice.TranformGeometry(coordinates);
            if (coordinates.Count > 0)
            {
                _item = new RendererElement();
                _item.Points.Add(_parent.GeoView.activeDevice.TransformPoint(coordinates[coordinates.Count - 1]));
                _item.Points.Add(new System.Drawing.Point(_parent.GeoView.MouseX, _parent.GeoView.MouseY));
                DrawRendererItem();
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e) { }
        public override void OnMouseWheel(object sender, MouseEventArgs e) { }
        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            // Only Escape empties the moved coordinates.
            if (e.KeyChar == (char)Keys.Enter)
            {
               if (_showDistance) _parent.GeoView.InfoToolTip.Visible = false;
                OnCommandEnd();
            }
            if (e.KeyChar == (char)Keys.Escape)
            {
                //annulla immissione elemento corrente
                coordinates.Clear();
                _element = null;
                if (_showDistance) _parent.GeoView.InfoToolTip.Visible = false;
                // Escape marks the command cancelled so the caller can discard the result, unlike
                // Enter.
                _cancelled = true;
                OnCommandEnd();
            }
        }
    }

}
