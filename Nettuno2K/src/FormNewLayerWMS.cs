/*
 * Lets the user pick one layer from a WMS server and hands the choice back to the caller. The
 * server address is either typed in or taken from a saved favourite, and it becomes a connection
 * whose geo tables fill the list. ConnectWMS loads the data provider from a DLL beside the
 * executable by reflection and connects it. btnConnect_Click then reuses a pooled connection with
 * the same address or wraps the provider in a new one. The caller reads SelectConnection and
 * SelectLevel, and the save button adds the current connection to the shared favourites.
 */
#region

using System;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

#endregion

namespace Nettuno2K
{
    public partial class FormNewLayerWMS : ThmForm
    {
        private it.Soldevia.FX.DAL.IDataProvider _idp;
        /// <summary>
        /// This value names the DLL file, forms the namespace of the DataProvider type and is
        /// passed to each new Connection.
        /// </summary>
        private string _assemblyName = "it.Soldevia.FX.DAL.WMS";

        public FormNewLayerWMS()
        {
            InitializeComponent();

            // With no favourites the menu button starts disabled; btnSaveFavorites_Click enables
            // it again after a save.
            if (Nettuno2K.Data.DataManager.FavoritesWMS.Count == 0)
                btnFavorites.Enabled = false;
        }
        public it.Soldevia.FX.TORRITRA.GIS.Connection SelectConnection;
        public string SelectLevel;

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            // Abbandona
            DialogResult = DialogResult.Cancel;
            // DialogResult is set first so the caller sees Cancel whether the form is hidden
            // (modal) or closed.
            if (Modal) Hide(); else Close(); 
        }

        #region Funzioni Private

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Without a selected row OK does nothing and the dialog stays open.
            if (dlvGeoTables.SelectedObject == null) return;
            
            // Only the table name is taken here; SelectConnection comes from the connect or
            // favourite step and is still null if neither ran.
            SelectLevel = ((it.Soldevia.FX.DAL.GeoTable)dlvGeoTables.SelectedObject).TableName;
            DialogResult = DialogResult.OK;
            if (Modal)
                Hide();
            else
            {
                Close();
            }
        }

        private bool ConnectWMS()
        {
            // An empty address fails silently, with no message.
            if (txtIndirizzoWMS.Text == "") return false;
            
            try
            {
                var assembly = System.Reflection.Assembly.LoadFrom(Application.StartupPath + "\\" + _assemblyName + ".dll");
                var type = assembly.GetType(_assemblyName + ".DataProvider");

                var objIdp = (it.Soldevia.FX.DAL.IDataProvider)Activator.CreateInstance(type);
                objIdp.ConnectionDB = txtIndirizzoWMS.Text;
                // A non-null return is an error text for the user; on null, IsConnect decides the
                // result.
                var strErrore = objIdp.ConnectDB();

                if (strErrore != null)
                {
                    Cursor.Current = Cursors.Default;

                    ThmMessageBox.Show(strErrore, Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Error);
                    return false;
                }

                // _idp changes only after ConnectDB succeeds, so a failed attempt keeps the
                // previous provider.
                _idp = objIdp;
                return objIdp.IsConnect();
                
            }
            catch (Exception ex)
            {
                // A missing DLL or type, a failed cast or a connection exception is reported with
                // its stack trace and returns false.
                ThmMessageBox.Show(ex.Message + "\n" + ex.StackTrace, Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Error);
            }

            return false;
        }


        #endregion

        private void btnConnect_Click(object sender, EventArgs e)
        {
            if (ConnectWMS() == false)
                return;

            // The pool is searched by the address string; on a match that connection and its table
            // list are reused, and the fresh provider in _idp is not wrapped.
            SelectConnection = it.Soldevia.FX.TORRITRA.GIS.ConnectionPool.GetConnectionByDesc(_idp.ConnectionDB);

            if (SelectConnection == null)
            {
                Cursor.Current = Cursors.WaitCursor;
                dlvGeoTables.ClearObjects();

                // Only a new connection gets a generated id.
                SelectConnection = new it.Soldevia.FX.TORRITRA.GIS.Connection(_idp, _assemblyName);
                SelectConnection.IdConn = it.Soldevia.FX.DAL.IdGenerator.GenerateString32();
            }

            Cursor.Current = Cursors.Default;

            // The list is refilled in both cases, from the pooled or the new connection.
            dlvGeoTables.SetObjects(SelectConnection.ListGeoTables);

        }

        private void btnFavorites_Click(object sender, EventArgs e)
        {
            cmsFavoritesWMS.Items.Clear();
            foreach (var connection in Nettuno2K.Data.DataManager.FavoritesWMS)
            {
                var tsMenu = new ToolStripMenuItem();
                tsMenu.Font = it.Soldevia.FX.Themes.ThemeManager.GetDefaultFontSemibold();

                tsMenu.Text = connection.Description;
                tsMenu.Tag = connection;
                tsMenu.Click += cmsFavoritesWMSItem_Click;
                cmsFavoritesWMS.Items.Add(tsMenu);
            }
            // The menu opens at the button's right edge, level with its top.
            cmsFavoritesWMS.Show(btnFavorites, new System.Drawing.Point(btnFavorites.Width, 0));

        }

        private void cmsFavoritesWMSItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // The Tag holds the Connection stored in btnFavorites_Click; the form fields are
                // filled from it and it connects directly, bypassing ConnectWMS.
                SelectConnection = (it.Soldevia.FX.TORRITRA.GIS.Connection)((ToolStripMenuItem) sender).Tag;

                txtIndirizzoWMS.Text = SelectConnection.ConnectionString;
                txtDescrizione.Text = SelectConnection.Description;

                Cursor.Current = Cursors.WaitCursor;
                SelectConnection.Connect();
                dlvGeoTables.SetObjects(SelectConnection.ListGeoTables);

                Cursor.Current = Cursors.Default;
            }
        }

        private void btnSaveFavorites_Click(object sender, EventArgs e)
        {
            // A description and an address are both required; otherwise nothing happens.
            if (txtDescrizione.Text == "") return;
            if (txtIndirizzoWMS.Text == "") return;

            // Runs the same connect path as the Connetti button before saving. The favourite
            // stores SelectConnection with the typed description, only when it holds the typed
            // address.
            btnConnect_Click(null, null);
            if (SelectConnection == null || SelectConnection.ConnectionString != txtIndirizzoWMS.Text) return;

            SelectConnection.Description = txtDescrizione.Text;
            Nettuno2K.Data.DataManager.AddFavoriteWMS(SelectConnection);
            btnFavorites.Enabled = true;
        }
    }
}
