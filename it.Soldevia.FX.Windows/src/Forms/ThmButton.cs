using System.ComponentModel;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Adds no members of its own to BaseButton; marked to appear in the toolbox.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmButton : BaseButton
    {
        #region costruzione

        /// <summary>
        /// Crea un' instanza della classe
        /// </summary>
        public ThmButton() : base()
        {
        }

        #endregion
    }
}
