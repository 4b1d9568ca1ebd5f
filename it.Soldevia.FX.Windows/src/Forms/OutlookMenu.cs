/*
 * Declares two empty classes with only parameterless constructors and no state.
 */
namespace it.Soldevia.FX.Windows.Forms
{
	public class OutlookMenuBar
	{
		public OutlookMenuBar()
		{
		}
	}

	public class OutlookMenuItem
	{
		public OutlookMenuItem()
		{
		}
	}

}
