/*
 * Abstract base for splitter renderers: subclasses paint the background into the given bounds.
 */
using System.Windows.Forms;
using System.Drawing;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;

namespace it.Soldevia.FX.Windows.Forms
{
	public abstract class NaviSplitterRenderer
	{
		public abstract void DrawBackground(Graphics g, Rectangle bounds);
	}

}
