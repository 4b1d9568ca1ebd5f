/*
 * Implements a point-and-click selection command for a GeoView. Releasing the left mouse button
 * builds a square of _selWidth device pixels centred on the cursor, maps its corners to map
 * coordinates and stores the closed polygon in GeoElement. It also stores that polygon's
 * device-transformed form in _item, then ends the command. A right click or Escape clears the
 * element, marks the command cancelled and ends it.
 */
using System;
using System.Collections.Generic;

using System.Windows.Forms;
using System.Drawing.Drawing2D;

using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public sealed class InfoSelector : Command
    {
        /// <summary>
        /// Last selection polygon in map coordinates; null before any left click and after a
        /// cancel.
        /// </summary>
        private Geometry _element = null;
        /// <summary>
        /// Side of the pick square in device pixels; the default 20 spans the cursor by 10 each
        /// way.
        /// </summary>
        private int _selWidth = 20;

        public InfoSelector()
        {
            _cursor = Cursors.Help;
            _item = null;
        }

        public InfoSelector(int selWidth)
            : this()
        {
            _selWidth = selWidth;
        }

        public Geometry GeoElement
        {
            get
            {
                return _element;
            }
        }

        public override bool RemoveOnEnd
        {
            get { return false; }
        }

        public override CommandClass Class
        {
            get { return CommandClass.Select; }
        }

        #region Never Raised Events

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
        }

        #endregion Never Raised Events

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            // Releases while inactive are ignored without a refresh.
            if (!_active) return;
            GeoView view = ((GeoView)sender);

            if (e.Button == MouseButtons.Left)
            {
                // A click at (100,50) with width 20 gives corners (90,40) and (110,60); with an
                // odd width such as 21, integer division puts one extra pixel on the right and
                // bottom.
                System.Drawing.Rectangle DevR = new System.Drawing.Rectangle(e.X - _selWidth / 2, e.Y - _selWidth / 2, _selWidth, _selWidth);
                Coordinate cr0 = view.activeDevice.TransformPoint(DevR.Location);
                Coordinate cr1 = view.activeDevice.TransformPoint(new System.Drawing.Point(DevR.Right, DevR.Bottom));
                List<Coordinate> r = new List<Coordinate>();
                // Min and Max order the corners whatever the axis directions of the transform, and
                // the fifth point repeats the first to close the ring.
                r.Add(new Coordinate(Math.Min(cr1.X, cr0.X), Math.Min(cr1.Y, cr0.Y)));
                r.Add(new Coordinate(Math.Min(cr1.X, cr0.X), Math.Max(cr1.Y, cr0.Y)));
                r.Add(new Coordinate(Math.Max(cr1.X, cr0.X), Math.Max(cr1.Y, cr0.Y)));
                r.Add(new Coordinate(Math.Max(cr1.X, cr0.X), Math.Min(cr1.Y, cr0.Y)));
                r.Add(new Coordinate(Math.Min(cr1.X, cr0.X), Math.Min(cr1.Y, cr0.Y)));
                _element = new Polygon(new LinearRing(r));
                _item = view.activeDevice.TranformGeometry(_element);
                // This path clears _cancelled; a right click or Escape sets it.
                _cancelled = false;
                OnCommandEnd();
            }
            if (e.Button == MouseButtons.Right)
            {
                _element = null;
                _cancelled = true;
                OnCommandEnd();
            }
            view.Refresh();
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
        }

        public override void OnMouseWheel(object sender, MouseEventArgs e)
        {
        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {
            GeoView view = ((GeoView)sender);

            // Character 27 is Escape; any other key only refreshes the view, and this handler does
            // not check _active.
            if (e.KeyChar == (char)27)
            {
                _element = null;
                _cancelled = true;
                OnCommandEnd();
            }
            view.Refresh();
        }

    }

}
