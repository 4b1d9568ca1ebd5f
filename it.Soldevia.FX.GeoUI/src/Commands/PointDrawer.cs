/*
 * Runs one point-placing command on a GeoView. A left click turns the clicked pixel into a snapped
 * model coordinate, stores it as a GeoPoint and ends the command. AddPoint does the same for a
 * coordinate passed in directly. A right click or Escape clears the point and ends the command, so
 * a null GeoElement means nothing was placed. Process turns the stored point into device geometry
 * in _item for drawing. Turning ShowToolbar on or off opens or closes a floating coordinate-entry
 * dialog.
 */
using System.Windows.Forms;
using System.Diagnostics;


using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Windows.Forms;

using it.Soldevia.FX.Geo.Geometries;


using it.Soldevia.FX.GeoUI.Controls;



namespace it.Soldevia.FX.GeoUI.Commands
{
	public sealed class PointDrawer : Command
	{
		/// <summary>
		/// The command's result. It stays null until a point is chosen and is reset to null on
		/// cancel.
		/// </summary>
		private Geometry _element;

		public PointDrawer()
		{
			_cursor = Cursors.Cross;
			_item = null;

			// If Parent is still null here, the setter returns at once and does not store the
			// value.
			ShowToolbar = CommandStack.ShowToolbar;
		}

        /// <summary>
        /// The coordinate-entry dialog. The setter below creates it when ShowToolbar turns on and
        /// closes and clears it when ShowToolbar turns off.
        /// </summary>
        DlgInputCoordinate _dialog;

		public override bool ShowToolbar
		{
			get
			{
				return base.ShowToolbar;
			}
			set
			{
				// Without a Parent there is no owner and no toolbar position for the dialog, so
				// the value is ignored.
				if (Parent == null)
					return;

				// Ignoring a repeated value keeps a second dialog from opening and an already
				// closed one from being closed again.
				if (value == base.ShowToolbar)
					return;

				base.ShowToolbar = value;

				if (!base.ShowToolbar)
				{
					if (this._dialog == null)								// non c'era niente quindi NON c'è NIENTE O NON C'è MAI STATO NIENTE
						return;

                    this._dialog.Close();
                    this._dialog = null;

					return;
				}
				else
				{
					if (this._dialog != null)									// c'era già quindi NON è cambiato NIENTE
						return;

                    this._dialog = new DlgInputCoordinate(this);
                    this._dialog.Owner = this.Parent.Owner;
                    this._dialog.FormLocation = this.Parent.ToolbarStartPoint;

                    // The dialog is shown modeless. Its close button is hidden after Show, so it
                    // is closed by setting ShowToolbar to false.
                    this._dialog.Show();
                    this._dialog.ShowCloseButton = false;
                    this._dialog.TopMost = true;
				}
			}
		}

        public Geometry GeoElement
        {
            get
            {
                return this._element;
            }
        }

		public override CommandClass Class
		{
			get
			{
				return CommandClass.Edit;
			}
		}

		public override void Process(object sender)
		{
			// Before any point exists, there is nothing to transform for drawing.
			if (_element == null)
				return;


			GeoView gView = (GeoView)sender;


			_item = gView.activeDevice.TranformGeometry(_element);
		}

		public override void OnMouseMove(object sender, MouseEventArgs e)
		{
		}

		public override void OnMouseUp(object sender, MouseEventArgs e)
		{
			if (!_active)
				return;


            GeoView gView = (GeoView)sender;

			if (e.Button == MouseButtons.Left)
			{
				// TransformPoint maps the pixel position to model space, and GetSnapPoint may then
				// move it onto a snap target.
				Coordinate point = gView.GetSnapPoint(gView.activeDevice.TransformPoint(e.Location));
                this._element = new GeoPoint(point);
                this._item = gView.activeDevice.TranformGeometry(this._element);

				OnCommandEnd();
			}
			if (e.Button == MouseButtons.Right)
			{
				_element = null;
				OnCommandEnd();
			}

			gView.Refresh();
		}

		/// <summary>
		/// Unlike the mouse path, this does not update _item; Process builds it later from
		/// _element.
		/// </summary>
		public override void AddPoint(Coordinate point)
		{
			if (!_active)
				return;


            this._element = new GeoPoint(point);

			OnCommandEnd();
		}

		public override void OnMouseDown(object sender, MouseEventArgs e)
		{
		}

		public override void OnMouseWheel(object sender, MouseEventArgs e)
		{
		}

		public override void OnKeyPress(object sender, KeyPressEventArgs e)
		{
			GeoView gView = (GeoView)sender;

			// Escape (character 27) cancels, like a right click. Any other key only refreshes the
			// view.
			if (e.KeyChar == (char)27)
			{
				this._element = null;

				OnCommandEnd();
			}

			gView.Refresh();
		}
	}
}
