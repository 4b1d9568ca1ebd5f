/*
 * Carries one mouse event of the map view. The constructor copies the button, click count,
 * position and wheel delta into private fields, and getter-only properties return them unchanged,
 * so the object cannot be altered after it is created. The position is kept as doubles rather than
 * whole pixels.
 */
using System;
using System.Windows.Forms;

namespace it.Soldevia.FX.GeoUI.Controls
{
    /// <summary>
    /// Mouse event of the map view with the position in map coordinates.
    /// </summary>
    public class GeoMouseEventArgs : EventArgs
    {
        private MouseButtons _button;
        private int _clicks;
        private double _x;
        private double _y;
        private int _delta;

        public GeoMouseEventArgs(MouseButtons button, int clicks, double x, double y, int delta)
        {
            _button = button;
            _clicks = clicks;
            _x = x;
            _y = y;
            _delta = delta;
        }

        public MouseButtons Button { get { return _button; } }
        public int Clicks { get { return _clicks; } }
        public double X { get { return _x; } }
        public double Y { get { return _y; } }
        public int Delta { get { return _delta; } }
    }
}
