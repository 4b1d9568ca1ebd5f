/*
 * Mouse-driven panning command for a GeoView. A left press stores the start pixel in p1. Dragging
 * with the left button shifts the view's drawing offset for live feedback. On left release both
 * pixels are converted to map coordinates, the device MBR is re-centred by their difference, the
 * offset is reset and the map is redrawn. A right release ends the command through OnCommandEnd.
 */
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// Pan
    /// </summary>
    public sealed class Pan : Command
    {
        private Point p1;  // first mouse 


        public Pan()
        {
            _renderer = null;
            _item = null;
            _cursor = Cursors.Hand;
        }
        public override CommandClass Class
        {
            get { return CommandClass.Zoom; }
        }

        public override void OnMouseMove(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            GeoView c = (GeoView)sender;

            if( p1!=Point.Empty )
                if (e.Button == MouseButtons.Left)
                {
                    // The offset is relative to the press point: pressing at (100,50) and dragging
                    // to (130,40) gives an offset of (30,-10).
                    c.Offset = new Point(e.Location.X - p1.X, e.Location.Y - p1.Y);
                    c.Refresh();
                }
        }

        public override void OnMouseUp(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            _executing = false;
            if (e.Button == MouseButtons.Left)
            {
                GeoView g = (GeoView)sender;
				Coordinate p1Map = g.activeDevice.TransformPoint(p1);
				Coordinate p2Map = g.activeDevice.TransformPoint(e.Location);
				Envelope mbrRealCoord = g.activeDevice.MBR;
				try
                {
                    Coordinate currCentre = mbrRealCoord.Centre;
                    // The centre moves opposite to the drag, so the map follows the cursor: a drag
                    // of +10 map units in X moves the centre by -10.
                    currCentre.X -= (p2Map.X - p1Map.X);
                    currCentre.Y -= (p2Map.Y - p1Map.Y);
                    mbrRealCoord.SetCentre(currCentre);
                    g.activeDevice.MBR = mbrRealCoord;
                    // The new MBR already contains the shift, so keeping the drag offset would
                    // move the image twice.
                    g.Offset = new Point(0, 0);
                    g.DrawMap();
                }
                catch { }
            }
            else if (e.Button == MouseButtons.Right)
            {
                OnCommandEnd();
            }
        }

        public override void OnMouseDown(object sender, MouseEventArgs e)
        {
            if (!_active) return;
            _executing = true;
			p1 = e.Location;
		}

		public override void OnMouseWheel(object sender, MouseEventArgs e)
        {

        }

        public override void OnKeyPress(object sender, KeyPressEventArgs e)
        {

        }
    }
}
