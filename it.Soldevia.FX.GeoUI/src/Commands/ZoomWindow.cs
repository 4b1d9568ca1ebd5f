/*
 * Implements zoom-to-window on a GeoView. The press stores the start point in both screen and map
 * coordinates. Dragging with the left button draws a rubber-band rectangle through the XOR line
 * renderer. The release sets the view's DisplayMBR to the dragged box and ends the command.
 * OnMouseDown must run first, because while z1 is null OnMouseUp only resets the cursor.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.GeoUI.Commands
{
	public sealed class ZoomWindow : Command
	{
		#region fields
		/// <summary>
		/// p1 keeps the press in pixels for drawing and for the drag test, while z1 holds the same
		/// point in map units for the envelope.
		/// </summary>
		private Point p1;
		private Coordinate z1 = null;
		private Coordinate z2 = null;
		#endregion

		#region ctors
		public ZoomWindow()
			: base()
		{
			_item = null;

			XorLineRenderer xr  = new XorLineRenderer(XorLineRenderer.DrawMode.Rectangle);
			xr.LineWidth = 1;
			xr.LineStyle = DashStyle.Solid;
			_renderer = xr;
			_cursor = Cursors.Cross;
		}
		#endregion

		#region overrides
		public override CommandClass Class
		{
			get
			{
				return CommandClass.Zoom;
			}
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!_active)
				return;

			GeoView gview = (GeoView)sender;

			if (z1 != null && e.Button == MouseButtons.Left)
			{
				RendererElement re = new RendererElement();

				// Five points, the last repeating p1, outline the box from the press corner to the
				// pointer.
				re.Points.Add(p1);
				re.Points.Add(new Point(p1.X, e.Location.Y));
				re.Points.Add(e.Location);
				re.Points.Add(new Point(e.Location.X, p1.Y));
				re.Points.Add(p1);

				if (_renderer is XorLineRenderer)
				{
					XorLineRenderer xr = _renderer as XorLineRenderer;
					xr.Buffer = gview.activeDevice.Buffer;
				}

				gview.DrawElement(_renderer, re);
			}
		}

		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_active)
				return;

			GeoView gview = (GeoView)sender;

			z2 = gview.activeDevice.TransformPoint(e.Location);
			gview.Cursor = Cursors.Default;

			if (z1 == null)
				return;

			// Both sides must exceed 10 pixels. A drag from (100, 100) to (105, 300) moves X by
			// only 5, so the view keeps its extent, but the command still ends.
			if (Math.Abs(p1.X - e.Location.X) > 10 && Math.Abs(p1.Y - e.Location.Y) > 10)//se cè stato drag... 
				gview.DisplayMBR = new Envelope(
					Math.Min(z1.X, z2.X), Math.Max(z2.X, z1.X),
					Math.Min(z1.Y, z2.Y), Math.Max(z2.Y, z1.Y));

			z1 = null;
			z2 = null;
			p1 = Point.Empty;

			OnCommandEnd();
		}

		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (!_active)
				return;

			GeoView gview = (GeoView)sender;

			z1 = gview.activeDevice.TransformPoint(e.Location);
			p1 = e.Location;

			if (_renderer.Type == RendererType.XorLineRenderer)
			{
				XorLineRenderer xr = (XorLineRenderer)_renderer;
				xr.Buffer = gview.currentBuffer;
			}
		}

		public override void OnMouseWheel(object sender, MouseEventArgs e)
		{
		}

		public override void OnKeyPress(object sender, KeyPressEventArgs e)
		{
		}
		#endregion
	}
}
