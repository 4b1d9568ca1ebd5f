using System.Windows.Forms;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// Detail view of a record; the base shows its label, registered controls override LoadItem.
    /// </summary>
    public class DalItemControl : UserControl
    {
        private Label lblItem;

        public DalItemControl()
        {
            lblItem = new Label();
            lblItem.Dock = DockStyle.Fill;
            this.Controls.Add(lblItem);
        }

        public virtual void LoadItem(IDalItem item)
        {
            lblItem.Text = item == null ? "" : item.LabelEntity;
        }
    }
}
