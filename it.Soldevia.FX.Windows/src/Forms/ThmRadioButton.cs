namespace it.Soldevia.FX.Windows.Forms
{
	using System;
	using System.ComponentModel;
	using System.Drawing;
	using System.Windows.Forms;

	[ToolboxItem(true)]
	public class ThmRadioButton : ThmCheckBox
	{
		public ThmRadioButton() : base("RadioButton")
		{
			this.SetStyle(ControlStyles.StandardClick, false);
			this.SetStyle(ControlStyles.UserPaint, true);
			this.SetStyle(ControlStyles.UserMouse |	ControlStyles.SupportsTransparentBackColor |	ControlStyles.AllPaintingInWmPaint, true);

			this.TextAlign = ContentAlignment.MiddleLeft;

			this.AutoClickEvent = true;
		}

		protected override void OnClick(EventArgs e)
		{
			bool oldv = this.Checked;

			if (Parent == null) return;
			if (Parent.Controls == null) return;

			if (Parent.Controls.Count > 0)
			{
				foreach (Control c in Parent.Controls)
				{
					// Only controls of exactly this runtime type are touched, so subclasses and
					// other checkable controls in the same parent are left alone. Siblings are
					// told apart by reference, so only this control itself is
					// skipped, and hidden ones keep their state.
					if (c.GetType() == this.GetType())
					{
						if (c != this && c.Visible)
						{
							((ThmRadioButton)c).Checked = oldv;

							// Only the first matching sibling can receive true; every later one is
							// set to false.
							if (oldv) 
								oldv = false;
						}
					}
				}
			}

			base.OnClick (e);
		}
	}
}
