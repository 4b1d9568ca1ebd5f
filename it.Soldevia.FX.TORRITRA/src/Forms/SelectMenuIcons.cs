/*
 * Lets the user browse stored icon records, add one from a file, delete one, write one back to
 * disk and pick one. The constructor fills bindingDAL through Main.IDP.ReadList, copies each
 * record's ICON bitmap into imageList1 under its Id key, and the description column's image getter
 * looks images up by that same key. Double-clicking stores the selection in SelectIcon and closes
 * the parent Popup, so SelectIcon holds the choice once the popup has closed.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Windows.Forms.ListView;
using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Utils;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class SelectMenuIcons : UserControl
    {
        private Icons _selectIcon;
        public Icons SelectIcon { 
            get { return _selectIcon;} 
            set { _selectIcon = value; }
        }

        public SelectMenuIcons()
        {
            InitializeComponent();

            // Loads the Icons records into bindingDAL, which both the image list loop and
            // SetObjects read afterwards.
            Main.IDP.ReadList<Icons>(bindingDAL, DAL.CascadeType.No, true);
            foreach (Icons icona in bindingDAL)
            {
                // Records without a bitmap get no entry, so IndexOfKey returns -1 for them and
                // their row shows no image.
                if (icona.ICON != null)
                    imageList1.Images.Add(icona.Id, icona.ICON);
            }
            thmColDescription.ImageGetter = delegate(object x)
            {
                //Uso la colonna Id perchè ho nascosto la colonna icona From Stream
                //ma non vorrei che uno esegua uno scambio di colonne Id-Icona
                //quindi ancora meglio una bella try non si sa mai
                try
                {
                    return imageList1.Images.IndexOfKey(((Icons)x).Id);
                }
                catch
                {
                    return null;
                }
            };
            dlvIcons.SetObjects(bindingDAL);
        }

        private void bsSelectImages_Click(object sender, EventArgs e)
        {
            if (ofdSelectImages.ShowDialog() == DialogResult.OK)
            {
                // The raw file bytes go into Icon while ICON holds a Bitmap decoded from the same
                // file; Description keeps only the file name, e.g. "home.png" from a full path.
                System.IO.FileStream fs = System.IO.File.OpenRead(ofdSelectImages.FileName);
                byte[] icoBts = new byte[fs.Length];
                fs.Read(icoBts, 0, icoBts.Length);
                fs.Close();

                Icons icona = new Icons();

                icona.Icon = icoBts;
                icona.ICON = new System.Drawing.Bitmap(ofdSelectImages.FileName);
                System.IO.FileInfo fi = new System.IO.FileInfo(ofdSelectImages.FileName);
                icona.Description = fi.Name;

                icona.Save();
                // The new bitmap is not added to imageList1, so the image getter finds no key for
                // this row.
                dlvIcons.AddObject(icona);
            }
        }

        private void tsmiDeleteIcon_Click(object sender, EventArgs e)
        {
            if (dlvIcons.SelectedObject != null)
            {
                Icons icona = new Icons();
                icona = (Icons)dlvIcons.SelectedObject;
                // Removes the record from storage first, then drops its row from the list.
                icona.Delete();
                dlvIcons.RemoveObject(icona);
                dlvIcons.Refresh();
            }
        }

        private void dlvIcons_DoubleClick(object sender, EventArgs e)
        {
            if (this.Parent is Popup)
            {
                // Runs only when the control sits directly in a Popup; with no row selected,
                // SelectIcon becomes null.
                _selectIcon = (Icons)dlvIcons.SelectedObject;
                ((Popup)this.Parent).Close();
            }
        }

        private void salvaIconaToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (dlvIcons.SelectedObject != null)
            {
                Icons icona = new Icons();
                icona = (Icons)dlvIcons.SelectedObject;
                // FileMode.Create overwrites any existing file, and the relative name in
                // Description resolves against the current working directory.
                System.IO.BinaryWriter sw = new System.IO.BinaryWriter(System.IO.File.Open(icona.Description, System.IO.FileMode.Create));
                sw.Write(icona.Icon);
                sw.Close();
                dlvIcons.Refresh();
            }
        }
    }
}
