/*
 * Draws a SplitContainer's background and splitter from theme elements taken from
 * ThemeManager.Current when the control is built. Mouse moves, mouse leave and focus loss keep a
 * hot flag for the splitter up to date. Each handler repaints only the splitter rectangle, and
 * only when the flag changes. OnPaint draws the container element over the whole client area. It
 * then draws the splitter with the horizontal or vertical element, using image index 1 when hot
 * and 0 otherwise.
 */
using System;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Drawing;
using System.Windows.Forms;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils.Drawing;
using it.Soldevia.FX.Themes.Painter;

namespace it.Soldevia.FX.Windows.Forms
{
	[ ToolboxItem(true) ]
	public class ThmSplitContainer : SplitContainer
	{
		/// <summary>
		/// When this is null, OnPaint fills the client area with BackColor instead.
		/// </summary>
		private ThemeElement themeElement;
		private ThemeElement themeSplitter;
		private ThemeElement themeSplitterHorz;

		/// <summary>
		/// True while the pointer is over the splitter. The mouse and focus handlers write it and
		/// OnPaint reads it.
		/// </summary>
		private bool _splitterHot;

		public ThmSplitContainer()
		{
			themeElement   = ThemeManager.Current[ "SplitterContainer" ];
			themeSplitter  = ThemeManager.Current[ "Splitter" ];
			themeSplitterHorz = ThemeManager.Current[ "SplitterHorz" ];

			// The control colours are copied from the container element.
			BackColor = themeElement.Color.BackColor ;
			ForeColor = themeElement.Color.ForeColor ;

			SplitterWidth = 8;

			// Setta gli stili
			SetStyle ( 
				ControlStyles.UserPaint |
				ControlStyles.ContainerControl |
				ControlStyles.UserMouse | 
				ControlStyles.DoubleBuffer | 
				ControlStyles.AllPaintingInWmPaint |
				ControlStyles.ResizeRedraw,
				true
				);
		}
	
		#region Event handler: MouseLeave

		protected override void OnMouseLeave (EventArgs e)
		{
			base.OnMouseLeave(e);

			bool _hot = false;
			// Repainting only on a change stops repeated events from redrawing the splitter again
			// and again.
			if (_splitterHot != _hot)
			{
				_splitterHot = _hot;
				Invalidate ( SplitterRectangle ) ;
			}
		}

		#endregion

		#region Event handler: MouseMove

		protected override void OnMouseMove (MouseEventArgs e)
		{
			base.OnMouseMove(e);

			bool _hot = false;
			// e.Location and SplitterRectangle are both in client coordinates, so they can be
			// compared directly.
			if ( SplitterRectangle.Contains ( e.Location ) )
			{
				_hot = true;
			}

			if (_splitterHot != _hot)
			{
				_splitterHot = _hot;
				Invalidate ( SplitterRectangle ) ;
			}
		}

		#endregion

		#region Event handler: LostFocus

		protected override void OnLostFocus(EventArgs e)
		{
			base.OnLostFocus(e);

			bool _hot = false;
			if (_splitterHot != _hot)
			{
				_splitterHot = _hot;
				Invalidate ( SplitterRectangle ) ;
			}
		}

		#endregion

		#region Event handler: PaintBackground

		/// <summary>
		/// Left empty because OnPaint covers the whole ClientRectangle itself.
		/// </summary>
		protected override void OnPaintBackground (PaintEventArgs e)
		{
		}

		#endregion

		#region Event handler: Paint

		protected override void OnPaint(PaintEventArgs e)
		{
		
			// Disegna il Container
			using(GraphicsCache cache = new GraphicsCache( e.Graphics ))
			{
				if ( themeElement != null )
				{
					themeElement.Bounds = ClientRectangle ;
					ObjectPainter.DrawObject (cache, ThemeElementPainter.Default , themeElement ) ;
				}
				else
				{
					e.Graphics.FillRectangle(new SolidBrush(BackColor), ClientRectangle );
				}
			}

			// Disegna lo Splitter
			ThemeElement th;
			// In Horizontal orientation the panels are stacked and the splitter is a horizontal
			// bar, so the SplitterHorz element is used.
			if ( Orientation == Orientation.Horizontal)
				th = themeSplitterHorz;
			else
				th = themeSplitter;


			using(GraphicsCache cache = new GraphicsCache( e.Graphics ))
			{
				if ( th != null )
				{
					// Bounds and ImageIndex are set just before each draw, so a resize or a hot
					// change is picked up on the next paint.
					th.Bounds = SplitterRectangle ;

					if (_splitterHot) th.ImageIndex = 1;
					else th.ImageIndex = 0;

					ObjectPainter.DrawObject (cache, ThemeElementPainter.Default , th ) ;
				}
			}

		}

		#endregion
}
}
