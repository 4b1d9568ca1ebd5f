using System.Collections.Generic;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Elements of a ListMenuMDI (or the sub menu of an element).
    /// </summary>
    public class ListMenuItemsMDI : List<ListMenuItemMDI>
    {
        /// <summary>
        /// Inserisce l'elemento nella posizione indicata
        /// </summary>
        public void Insert(ListMenuItemMDI item, int index)
        {
            base.Insert(index, item);
        }
    }
}
