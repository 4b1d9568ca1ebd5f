/*
 * Lets the user drag a rectangle on a GeoView and turns it into a polygon in world coordinates.
 * Mouse down stores the start point in both screen and world coordinates. While the left button is
 * held, mouse move draws a dashed outline from that point. Mouse up builds the polygon and ends
 * the command, or cancels it on the right button. Each mouse handler returns at once while the
 * command is inactive.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.TORRITRA.GIS;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using System.Drawing;

namespace it.Soldevia.FX.GeoUI.Commands
{
	/// <summary>
	/// Command to take a rectangle from a view
	/// </summary>
	public sealed class RectangleSelector : Command
	{
		/// <summary>
		/// p1 is the press point in screen pixels and the fixed corner of the outline; z1 and z2
		/// are the world-space press and release points.
		/// </summary>
		Point p1;
		Coordinate z1 = null;
		Coordinate z2 = null;
		Geometry _element;
		Cursor _oldCursor;

		/// <summary>
		/// Creates a new <see cref="RectangleSelector"/>
		/// </summary>
		public RectangleSelector()
		{
			_item = null;
			XorLineRenderer renderer = new XorLineRenderer(XorLineRenderer.DrawMode.CopyPen);
			renderer.LineWidth = 1;
			renderer.LineStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			_renderer = renderer;
			_cursor = new Cursor(new System.IO.MemoryStream(Properties.Resources.SelectCursor));
		}

        public Geometry GeoElement { get { return _element; } }

		public override CommandClass Class { get { return CommandClass.Select; } }

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
			if (!_active) return;
			GeoView v = (GeoView)sender;
			if (z1 != null && e.Button == MouseButtons.Left)
			{
				RendererElement Koordinaten = new RendererElement();
				Koordinaten.Points.Add(p1);
				// The five points walk the corners and return to p1 to close the outline, e.g.
				// p1=(10,10) and mouse (50,30) give (10,10),(10,30),(50,30),(50,10),(10,10).
				Koordinaten.Points.Add(new System.Drawing.Point(p1.X, e.Location.Y));
				Koordinaten.Points.Add(e.Location);
				Koordinaten.Points.Add(new System.Drawing.Point(e.Location.X, p1.Y));
				Koordinaten.Points.Add(p1);
				if (_renderer as XorLineRenderer != null)
				{
					XorLineRenderer rend = _renderer as XorLineRenderer;
					rend.Buffer = v.activeDevice.Buffer;
				}
				v.DrawElement(_renderer, Koordinaten);
			}
		}

		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_active) return;
			GeoView v = (GeoView)sender;
			z2 = v.activeDevice.TransformPoint(e.Location);
			if (e.Button == MouseButtons.Left)
			{
				List<Coordinate> lst = new List<Coordinate>();	
				// Min and Max make the ring start at the smallest corner whatever the drag
				// direction, e.g. z1=(5,8), z2=(2,3) give (2,3),(2,8),(5,8),(5,3),(2,3).
				lst.Add(new Coordinate(Math.Min(z1.X,z2.X), Math.Min(z1.Y, z2.Y)));
				lst.Add(new Coordinate(Math.Min(z1.X, z2.X), Math.Max(z1.Y, z2.Y)));
				lst.Add(new Coordinate(Math.Max(z1.X, z2.X), Math.Max(z1.Y, z2.Y)));
				lst.Add(new Coordinate(Math.Max(z1.X, z2.X), Math.Min(z1.Y, z2.Y)));
				lst.Add(new Coordinate(Math.Min(z1.X, z2.X), Math.Min(z1.Y, z2.Y)));
				_element = new Polygon(new LinearRing(lst));
				// _item gets the device transform of the polygon, while GeoElement exposes the
				// polygon itself.
				_item = v.activeDevice.TranformGeometry(_element);
				_cancelled = false;
				v.Cursor = Cursors.Default;
				OnCommandEnd();
			}
			else if (e.Button == MouseButtons.Right)
			{
				// Any button other than left or right neither ends nor cancels the command, but
				// the view is still refreshed.
				_element = null;
				_cancelled = true;
				v.Cursor = Cursors.Default;
				OnCommandEnd();
			}
			v.Refresh();
		}

		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
			if (!_active) return;
			GeoView v = (GeoView)sender;
			z1 = v.activeDevice.TransformPoint(e.Location);
			p1 = e.Location;
			if (_renderer as XorLineRenderer != null)
			{
				XorLineRenderer rend = ( XorLineRenderer)_renderer;
				rend.Buffer =v.currentBuffer;
			}
		}

		public override void OnMouseWheel(object sender, MouseEventArgs e)
		{
		}

		public override void OnKeyPress(object sender, KeyPressEventArgs e)
		{
		}
	}
}
