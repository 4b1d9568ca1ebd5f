/*
 * Paints a cross-track gauge onto a Windows Forms control or tool strip item. It draws a caption
 * with the nearest route and its distance in metres, then a symmetric scale with a green inner
 * band, salmon outer bands, ticks, numeric labels and a rotated boat symbol placed by distance and
 * side. A constructor picks the target, hooks its Paint event and subscribes to the static
 * Main.NearestRuoteChanged event, whose firing calls Refresh to queue a repaint. All drawn values
 * are read from Main.CurrentProject at paint time.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Globalization;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Themes;

namespace Nettuno2KBLL.Controls {

	public class RouteToolStripPainter : IDisposable {

		/// <summary>
		/// At most one of these two targets is set, by whichever attaching constructor ran. Both
		/// stay null after the parameterless constructor, and Refresh then does nothing.
		/// </summary>
		private ToolStripItem _AttachToolStripItem = null;
		private Control _AttachControl = null;


		public bool Active { get; set; }
		public bool HideCaption { get; set; }
		public int CaptionHeight { get; set; }

		public Color BorderColor        = Color.FromArgb(156, 156, 156);
		public int BorderSize           = 1;
		public Color BackColor          = Color.FromArgb(238, 237, 237);
		public Color ForeColor          = Color.FromArgb(31, 55, 111);
		public Font Font                = ThemeManager.GetDefaultFont();


		PointRenderer _rendBoat;

		public RouteToolStripPainter() {
			// Init Renderer
			_rendBoat = new PointRenderer();
			_rendBoat.Symbol = PointSymbol.Retina;
			_rendBoat.FillColor     = Color.FromArgb(31, 55, 111);
			_rendBoat.BorderColor   = Color.FromArgb(31, 55, 111);
			_rendBoat.LineWidth     = 1;
			_rendBoat.Size          = 38;
			_rendBoat.AntiAlias     = true;
			this.Active             = true;
            this.HideCaption        = false;
			this.CaptionHeight      = 20;
        }

		/// <summary>
		/// A tool strip item has no window handle of its own, so Refresh redraws its owning
		/// ToolStrip instead.
		/// </summary>
		public RouteToolStripPainter(ToolStripItem control) : this() {
			_AttachToolStripItem = control;
			_AttachToolStripItem.Paint += control_Paint;
			Main.NearestRuoteChanged += Main_NearestRuoteChanged;
		}


		public RouteToolStripPainter(Control control) : this() {
			_AttachControl = control;
			_AttachControl.Paint += control_Paint;
			Main.NearestRuoteChanged += Main_NearestRuoteChanged;
		}


		private void Main_NearestRuoteChanged(object sender, EventArgs e) {
			Refresh();
		}

		/// <summary>
		/// Queues a repaint with BeginInvoke, which needs a created window handle, hence the
		/// Created checks. It returns without effect when Active is false or no target is attached.
		/// </summary>
		public void Refresh() {

			if (Active == false) return;
			if (_AttachToolStripItem == null && _AttachControl == null) return;

			if (_AttachToolStripItem != null) {
				ToolStrip owner = _AttachToolStripItem.Owner;
				if (owner == null || !owner.Created) return;
				owner.BeginInvoke(new MethodInvoker(() => {
					owner.Refresh();
				}));
			}
			else {
				if (!_AttachControl.Created) return;
				_AttachControl.BeginInvoke(new MethodInvoker(() => {
					_AttachControl.Refresh();
				}));
			}
		}



		private void control_Paint(object sender, PaintEventArgs e) {
			try {

				Rectangle r1;
				// Width and height are reduced by one so the border drawn with DrawRectangle at
				// the end stays inside the surface.
				if (_AttachControl != null) 
					r1 = new Rectangle(0, 0, _AttachControl.Size.Width - 1, _AttachControl.Size.Height - 1);
				else
					r1 = new Rectangle(0, 0, _AttachToolStripItem.Size.Width - 1, _AttachToolStripItem.Size.Height - 1);


				// Fill Background
				e.Graphics.FillRectangle(new SolidBrush(BackColor), r1);

				// Without a project or nearest route, only the background and border are painted.
				if (Main.CurrentProject != null)
					if (Main.CurrentProject.NearestRoute != null) {

					    // CAPTION
					    Rectangle rr = new Rectangle(0, 0, r1.Width, CaptionHeight);
						if (!HideCaption) e.Graphics.FillRectangle(new SolidBrush(BorderColor), rr);

						// Shrinks the caption band by two pixels per side as text padding. The
						// distance in the caption is formatted with the current culture.
						rr.Inflate(-2, -2);
						StringFormat sf = new StringFormat();
						sf.Trimming = StringTrimming.EllipsisCharacter;
						sf.FormatFlags = StringFormatFlags.LineLimit;
						sf.Alignment = StringAlignment.Near;
						sf.LineAlignment = StringAlignment.Near;
						Font fc = new Font(Font.FontFamily, Font.Size, FontStyle.Bold);
						if (!HideCaption) e.Graphics.DrawString((Main.CurrentProject.NearestRoute.ToString() 
							+ " -    " + (Main.CurrentProject.NearestRouteDistance).ToString("N", CultureInfo.CurrentCulture) + " m"), 
							fc, new SolidBrush(ForeColor), rr);

						// MARKER
		                    rr = new Rectangle(0, CaptionHeight + 2, r1.Width, r1.Height - CaptionHeight -2);
						    // With a 300x80 control and CaptionHeight 20, the area below the
						    // caption is (0,22,299,57), and this inset makes it (10,24,279,53), so
						    // middle is 149.
						    rr.Inflate(-10, -2);
						    int middle = rr.X + rr.Width/2; 
						    int dlt = (int)Main.CurrentProject.DistanceRouteFinder; 
						    // The scale spans 2*dlt units on each side of middle, at itv pixels
						    // per unit. With width 279 and dlt 3, itv is 279/12 = 23, so the green
						    // band reaches ±69 px and the salmon bands ±138 px. ddd, the top of
						    // the bands, is 53 - 17 + 24 = 60.
						    int itv = rr.Width / (dlt * 4);
						    
						    int ddd = rr.Height - rr.Height/3 + rr.Y;
						    Point[] pts = new Point[5];
						    // left
						    pts[0] = new Point(middle - (itv * (dlt * 2)), ddd);
						    pts[1] = new Point(middle - itv * dlt, ddd);
						    pts[2] = new Point(middle - itv * dlt, rr.Y + rr.Height);
						    pts[3] = new Point(middle - (itv * (dlt * 2)), rr.Y + rr.Height);
						    pts[4] = new Point(middle - (itv * (dlt * 2)), ddd);
						    e.Graphics.FillPolygon(new SolidBrush(Color.LightSalmon), pts);
						    // right
						    pts[0] = new Point(middle + (itv * (dlt * 2)), ddd);
						    pts[1] = new Point(middle + itv * dlt, ddd);
						    pts[2] = new Point(middle + itv * dlt, rr.Y + rr.Height);
						    pts[3] = new Point(middle + (itv * (dlt * 2)), rr.Y + rr.Height);
						    pts[4] = new Point(middle + (itv * (dlt * 2)), ddd);
						    e.Graphics.FillPolygon(new SolidBrush(Color.LightSalmon), pts);

						    // middle line
						    Pen pMiddlePsA = new Pen(Color.Red, 2);
						    // Red ticks mark units dlt+1 to 2*dlt in the outer bands; the green
						    // ticks below mark units 1 to dlt.
						    for (int i = dlt + 1; i < (dlt * 2) + 1; i++) {
							    e.Graphics.DrawLine(pMiddlePsA, new Point(middle - (itv * i), ddd - 5), new Point(middle - (itv * i), rr.Y + rr.Height));
							    e.Graphics.DrawLine(pMiddlePsA, new Point(middle + (itv * i), ddd - 5), new Point(middle + (itv * i), rr.Y + rr.Height));
						    }
						    pMiddlePsA.Dispose();
						    pts[0] = new Point(middle - (itv * dlt), ddd);
						    pts[1] = new Point(middle + (itv * dlt), ddd);
						    pts[2] = new Point(middle + (itv * dlt), rr.Y + rr.Height);
						    pts[3] = new Point(middle - (itv * dlt), rr.Y + rr.Height);
						    pts[4] = new Point(middle - (itv * dlt), ddd);
						    e.Graphics.FillPolygon(new SolidBrush(Color.LightGreen), pts);
						    e.Graphics.DrawLine(new Pen(Color.Black, 5), new Point(middle, rr.Y), new Point(middle, rr.Y + rr.Height));

						    // pos line
						    Pen pMiddlePs = new Pen(Color.Green, 2);
						    for (int i = 1; i < dlt + 1; i++) {
							    e.Graphics.DrawLine(pMiddlePs, new Point(middle - (itv * i), ddd - 5), new Point(middle - (itv * i), rr.Y + rr.Height));
							    e.Graphics.DrawLine(pMiddlePs, new Point(middle + (itv * i), ddd - 5), new Point(middle + (itv * i), rr.Y + rr.Height));
						    }
						    pMiddlePs.Dispose();
	
							// Main line
							_rendBoat.Angle = (float)(Main.CurrentProject.NearestRouteAngle * 180 / Math.PI);
						    int pos = 0;
						    // Distances beyond 2*dlt clamp the symbol to the scale's edge. With
						    // itv 23 and dlt 3, a distance of 2.5 gives pos 57 and a distance of 7
						    // gives 138. The left side then mirrors pos to the left of middle.
						    if (Main.CurrentProject.NearestRouteDistance > dlt * 2)
							    pos = itv * (dlt * 2);
						    else
							    pos = (int)(itv * Main.CurrentProject.NearestRouteDistance);
						    if (Main.CurrentProject.NearestRouteLeftSide) 
							    pos *= -1;
						    RendererElement rc = new RendererElement();
						    rc.Points.Add(new Point(middle + pos, rr.Y + rr.Height / 2 + 5));
						    _rendBoat.SetupRenderer();
						    _rendBoat.Draw(e.Graphics, rc);
						    _rendBoat.Dispose();

						    // Print Distances
						    fc = new Font(Font.FontFamily, Font.Size - 2, FontStyle.Bold);
						    sf.Alignment = StringAlignment.Center;
						    sf.LineAlignment = StringAlignment.Far;
						    SolidBrush bb1 = new SolidBrush(Color.Black);
						    // When dlt is under five, every unit is labelled; otherwise only
						    // multiples of five are labelled.
						    if (dlt < 5) {
							    for (int i = 1; i < dlt * 2 + 1; i++ ) {
								    e.Graphics.DrawString(i.ToString(), fc, new SolidBrush(Color.Black), new PointF(middle - (itv * i), ddd - 5), sf);
								    e.Graphics.DrawString(i.ToString(), fc, new SolidBrush(Color.Black), new PointF(middle + (itv * i), ddd - 5), sf);
							    }
						    }
						    else {
							    for (int i = 5; i < dlt * 2 + 1; i += 5) {
								    e.Graphics.DrawString(i.ToString(), fc, new SolidBrush(Color.Black), new PointF(middle - (itv * i), ddd - 5), sf);
								    e.Graphics.DrawString(i.ToString(), fc, new SolidBrush(Color.Black), new PointF(middle + (itv * i), ddd - 5), sf);
							    }
						    }

						    bb1.Dispose();
					}


				e.Graphics.DrawRectangle(new Pen(BorderColor, BorderSize), r1);
			}
		    catch {
			}
		}
		#region IDisposable Support

        /// <summary>
        /// Removes only the static event subscription, so the painter stops receiving route
        /// changes. The Paint handler stays attached to the target.
        /// </summary>
        public void Dispose() {
			Main.NearestRuoteChanged -= Main_NearestRuoteChanged;
		}

		#endregion
	}
}
