/*
 * Themed dialog form containing an icon, an HTML label and OK and cancel buttons, all laid out in
 * the designer half and exposed as public fields.
 */
using System.Security;
using System.Security.Permissions;
using System.Windows.Forms;
using System.Resources;
using it.Soldevia.FX.Windows.Design;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Themes.Painter;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    public partial class MessageBoxForm : ThmForm
    {
        public MessageBoxForm()
        {
            InitializeComponent();
        }
    }
}
