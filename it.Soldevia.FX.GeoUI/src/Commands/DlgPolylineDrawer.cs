/*
 * A themed dialog control holding a single tool strip, which stores the Command passed to its
 * constructor.
 */
using System.Windows.Forms;


using it.Soldevia.FX.GeoUI.Device;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public partial class DlgPolylineDrawer : it.Soldevia.FX.Windows.Forms.ThmDialogControl
    {
        
        Command _command;

        public DlgPolylineDrawer(Command command)
        {
            InitializeComponent();
            _command = command;
        }

    }
}
