/*
 * Design-time support for NaviBand: after base initialization the designer keeps the NaviBand and
 * enables design mode on its ClientArea under that name, so controls can be designed inside it.
 */
using System.ComponentModel;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Design;

namespace it.Soldevia.FX.Windows.Forms.Design
{
	public class NaviBandDesigner : System.Windows.Forms.Design.ParentControlDesigner
	{
		private NaviBand designingComponent;

		public override void Initialize(System.ComponentModel.IComponent component)
		{
			base.Initialize (component);

			if (component is NaviBand) designingComponent = (NaviBand)component;

			EnableDesignMode(designingComponent.ClientArea, "ClientArea");
		}
	}
}
