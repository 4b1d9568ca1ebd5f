/*
 * Implements a one-click selection command for a GeoView. A left click turns a small square of
 * screen pixels around the pointer into a map-space polygon, exposed through GeoElement, stores
 * its device-space form in _item, and ends the command. A right click or the Escape key also ends
 * the command but leaves GeoElement null, so a caller reading it afterwards can tell a pick from a
 * cancel. Only OnMouseUp and OnKeyPress do any work.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Commands
{
	public sealed class SingleSelector : Command
	{
		#region fields
		private Geometry _element;
		/// <summary>
		/// Side of the pick square in pixels. Because _selWidth / 2 is integer division, an odd
		/// width puts the square one pixel off centre.
		/// </summary>
		private int _selWidth = 20;
		private bool mRemoveOnEnd = false;
		#endregion
		
		#region ctor
		public SingleSelector()
			: base()
		{
			_cursor = new Cursor(this.GetType(), "selectcursor.cur");
			_item = null;
		}

		public SingleSelector(int selWidth)
			: this()
		{
			_selWidth = selWidth;
		}
		#endregion

		#region properties
		public Geometry GeoElement
		{
			get
			{
				return _element;
			}
		}
		#endregion

		#region overrides

		public override bool RemoveOnEnd {
			get { return mRemoveOnEnd; }
			set { mRemoveOnEnd = value; }
		}
		
		public override CommandClass Class
		{
			get
			{
				return CommandClass.Select;
			}
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_active)
				return;

			GeoView gview = (GeoView)sender;

			if (e.Button == MouseButtons.Left)
			{
				// With the default width of 20 and a click at (100, 50), the square spans (90, 40)
				// to (110, 60).
				Rectangle r = new Rectangle(e.X - (_selWidth / 2), e.Y - (_selWidth / 2), _selWidth, _selWidth);

				Coordinate z1 = gview.activeDevice.TransformPoint(r.Location);
				Coordinate z2 = gview.activeDevice.TransformPoint(new Point(r.Right, r.Bottom));

				List<Coordinate> points = new List<Coordinate>();

				//anticlock
				points.Add(new Coordinate(Math.Min(z2.X, z1.X), Math.Min(z1.Y, z2.Y)));
				points.Add(new Coordinate(Math.Min(z2.X, z1.X), Math.Max(z1.Y, z2.Y)));
				points.Add(new Coordinate(Math.Max(z2.X, z1.X), Math.Max(z1.Y, z2.Y)));
				points.Add(new Coordinate(Math.Max(z2.X, z1.X), Math.Min(z1.Y, z2.Y)));
				points.Add(new Coordinate(Math.Min(z2.X, z1.X), Math.Min(z1.Y, z2.Y)));//chiudi il bordo

				_element = new Polygon(new LinearRing(points));
				_item = gview.activeDevice.TranformGeometry(_element);

				_cancelled = true;
				OnCommandEnd();
			}

			if (e.Button == MouseButtons.Right)
			{
				_element = null;
				_cancelled = true;
				OnCommandEnd();
			}

			gview.Refresh();
		}

		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
		}

		public override void OnMouseWheel(object sender, MouseEventArgs e)
		{
		}

		public override void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			GeoView gview = (GeoView)sender;

			if (e.KeyChar == (char)27)
			{
				_element = null;
				_cancelled = true;
				OnCommandEnd();
			}

			gview.Refresh();
		}
		#endregion
	}
}
