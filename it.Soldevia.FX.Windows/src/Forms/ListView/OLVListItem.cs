using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms.ListView
{
    /// <summary>
    /// A row of the list, bound to its model object.
    /// </summary>
    public class OLVListItem : ListViewItem
    {
        private object rowObject;

        public OLVListItem(object rowObject)
        {
            this.rowObject = rowObject;
        }

        public object RowObject
        {
            get { return rowObject; }
            set { rowObject = value; }
        }
    }
}
