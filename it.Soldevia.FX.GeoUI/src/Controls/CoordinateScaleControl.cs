/*
 * A rounded control edits an X/Y coordinate and a scale in three text boxes and raises
 * ScaleCoordinateChanged with the parsed values when OK is pressed. Text is parsed with a comma as
 * the decimal separator and no group separator.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Geo.Geometries;
using System.Globalization;
using System.Drawing.Drawing2D;
using it.Soldevia.FX.Utils.Drawing;

namespace it.Soldevia.FX.GeoUI.Controls
{
	public partial class CoordinateScaleControl : UserControl
	{
		public delegate void ScaleCoordinateChangedEventHandler(Coordinate coordinate, double scale);
		public event ScaleCoordinateChangedEventHandler ScaleCoordinateChanged;

		private Coordinate _coordinate;
		private double _scale;

		private NumberFormatInfo nInfo = new NumberFormatInfo();

		public CoordinateScaleControl(Coordinate coordinate, double scale)
		{
			InitializeComponent();
			
			_coordinate = coordinate;
			_scale = scale;
			if (coordinate != null)
			{
				txtX.Text = coordinate.X.ToString("0.000");
				txtY.Text = coordinate.Y.ToString("0.000");
			}
			txtScala.Text = scale.ToString("0");

			nInfo.NumberDecimalSeparator = ",";
			nInfo.NumberGroupSeparator = "";

			// Double buffering together with ResizeRedraw repaints the whole control on resize
			// without flicker; the control itself cannot take focus.
			SetStyle(ControlStyles.ResizeRedraw | ControlStyles.SupportsTransparentBackColor | ControlStyles.DoubleBuffer, true);
			SetStyle(ControlStyles.Selectable, false);
		}

		private void btnOk_Click(object sender, EventArgs e)
		{
			// A coordinate text that fails to parse leaves that value as it was.
			_coordinate = _coordinate == null ? new Coordinate() : new Coordinate(_coordinate.X, _coordinate.Y);
			// Edits go into a new Coordinate, so the instance passed to the constructor is not
			// changed.
			try
			{
				double d = 0;
				if (double.TryParse(this.txtX.Text, NumberStyles.Any, nInfo, out d))
					_coordinate.X = d;
			}
			catch
			{
			}

			try
			{
				double d = 0;
				if (double.TryParse(this.txtY.Text, NumberStyles.Any, nInfo, out d))
					_coordinate.Y = d;
			}
			catch
			{
			}

			try
			{
				double scale = 0;
				// Unparsable text yields 0, which is stored in _scale, and any value at or below
				// zero returns without raising the event.
				double.TryParse(this.txtScala.Text, NumberStyles.Any, nInfo, out scale);
				_scale = scale;
				if (_scale <= 0)
					return;
			}
			catch
			{
			}

			if (ScaleCoordinateChanged != null)
				ScaleCoordinateChanged(_coordinate, _scale);
		}

		protected override void OnResize(EventArgs e)
		{
			Rectangle r = this.ClientRectangle;
			// The region is the client area shrunk by one pixel per side, with corner values of 4.
			r.Inflate(-1, -1);
			GraphicsPath path = Utilities.CreateRoundedRectangle(r, 4, 4, 4, 4);
			this.Region = new Region(path);
			base.OnResize(e);
		}

		private void txtX_EnterPress()
		{
			// The shared OK path runs with null sender and arguments.
			btnOk_Click(null, null);
		}
	}
}
