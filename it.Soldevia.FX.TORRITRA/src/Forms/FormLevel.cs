/*
 * Edits one GIS level. The user picks or creates a connection, then picks one of that connection's
 * geometry tables, whose name and geometry column become the level's name and field; OK checks for
 * a duplicate name before closing or saving. LoadDalItem must run before any handler, since all of
 * them use _item. The item is shown through bindingDAL, so each handler that changes _item calls
 * ResetItem(0) to refresh the bound label. The connection and table menus are built on first use
 * and cleared whenever the connection set or the chosen connection changes.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.TORRITRA.Forms
{
    public partial class FormLevel : ThmForm, it.Soldevia.FX.DAL.IFormDalItem
    {
        /// <summary>
        /// Level under edit, set by LoadDalItem and also returned by CurrentItem.
        /// </summary>
        private GIS.Level _item = null;
        /// <summary>
        /// Level name at load time; cmdOK_Click compares it with the label to decide whether a
        /// renamed level needs a duplicate check.
        /// </summary>
        private string _oldname = null;
        /// <summary>
        /// Geo tables of the current connection, cached for the level menu; set back to null
        /// whenever the connection changes so they are read again.
        /// </summary>
        private List<DAL.GeoTable> _tables = null;
        /// <summary>
        /// Static, so it affects every instance: when true, the connection menu lists only WMS
        /// connections and the new-connection button goes straight to the WMS assembly.
        /// </summary>
        public static bool FormWPS = false;

        public FormLevel()
        {
            InitializeComponent();
        }

        public void LoadDalItem(DAL.IDalItem item)
        {
            // A null item starts a new level; otherwise the item is flagged for editing and its
            // current name and connection are recorded for display and later checks.
            _item = item as GIS.Level;
            if (item == null)
            {
                _item = new GIS.Level();
            }
            else
            {
                _item.RegisterEdit = true;
                _oldname = _item.LevelName;
                if (_item.Connection != null) lblConnection.Text = _item.Connection.Description;
            }
            // The item lands at position 0, the index every ResetItem(0) call refreshes.
            bindingDAL.Add(_item);
        }

        public DAL.IDalItem CurrentItem { get { return _item; } }

        private bool mReadOnly = false;
        public bool ReadOnly
        {
            get { return mReadOnly; }
            set
            {
                if (mReadOnly == value) return;
                mReadOnly = value;
            }
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                this.DialogResult = DialogResult.Cancel;
                Close();
            }
            else
            {
                Close();
            }
        }

        private void cmdOK_Click(object sender, EventArgs e)
        {
            // Cancels silently when the level's own validation fails.
            if (!_item.IsValidEntity()) return;

            GIS.Level l;
            // A new level is always checked for a duplicate name on its connection and then gets
            // its MBR computed. An existing one is checked only when renamed: loaded as "Strade"
            // and still "Strade" means no lookup.
            if (_item.IdLevel == null)
            {
                l = Main.FindLevel(lblLevelName.Text, _item.IdConn);
                if (l != null)
                {
                    ThmMessageBox.Show("<B>Livello già inserito </B>", Application.ProductName);
                    return;
                }

                _item.CalcolateMBR();
            }
            else if( this._oldname != lblLevelName.Text )
            {
                l = Main.FindLevel(lblLevelName.Text, _item.IdConn);
                if (l != null)
                {
                    ThmMessageBox.Show("<B>Livello già inserito </B>", Application.ProductName);
                    return;
                }
            }
            // Modal callers get OK and read the item through CurrentItem, and this form does not
            // save it; modeless use saves the item here.
            if (Modal)
            {
                DialogResult = DialogResult.OK;
                Close();
            }
            else
            {
                _item.Save();
                Close();
            }
        }

        private void cmdSelectLevel_Click(object sender, EventArgs e)
        {
            // Zero items means the menu was never built or was cleared by a connection change, so
            // it is rebuilt only then.
            if (mnuLevel.Items.Count == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                if (_item.Connection == null) return;
                if (_tables == null)
                {
                    _tables = _item.Connection.ListGeoTables;
                }
                if( _tables == null ) return;

                ToolStripMenuItem tsi;
                foreach (DAL.GeoTable t in _tables)
                {
                    tsi = new ToolStripMenuItem();
                    tsi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    tsi.Text = t.TableName;
                    // The whole GeoTable goes in Tag so mnuLevel_Click can read both its table
                    // name and its geometry column.
                    tsi.Tag = t;
                    tsi.Click += new EventHandler(mnuLevel_Click);
                    mnuLevel.Items.Add(tsi);
                }
                Cursor.Current = Cursors.Default;
            }
            mnuLevel.Show(cmdSelectLevel, new System.Drawing.Point(0, cmdSelectLevel.Height));
        }

        private void mnuLevel_Click(object sender, EventArgs e)
        {
            _item.LevelName = ((DAL.GeoTable)((ToolStripMenuItem)sender).Tag).TableName;
            _item.GeometryField = ((DAL.GeoTable)((ToolStripMenuItem)sender).Tag).GeometryColumn;
            // Level type is set after the name and geometry field, and ResetItem then pushes the
            // new name to lblLevelName.
            _item.SetLevelTypeDB();
            bindingDAL.ResetItem(0);
        }

        private void cmdSelectConnection_Click(object sender, EventArgs e)
        {
            if (mnuConnection.Items.Count == 0)
            {
                Cursor.Current = Cursors.WaitCursor;
                GIS.ConnectionPool.LoadConnection();
                ToolStripMenuItem tsi;
                foreach (GIS.Connection conn in GIS.ConnectionPool.Pool)
                {
                    // In WPS mode, any pool connection whose assembly is not the WMS one is left
                    // out of the menu.
                    if (FormWPS && conn.AssemblyDll != "it.Soldevia.FX.DAL.WMS")
                        continue;

                    tsi = new ToolStripMenuItem();
                    tsi.Font = new System.Drawing.Font("Tahoma", 11F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
                    // The handler finds the connection again only by this text.
                    tsi.Text = conn.Description;
                    tsi.Click += new EventHandler(mnuConnectionItem_Click);
                    mnuConnection.Items.Add(tsi);
                }
                Cursor.Current = Cursors.Default;
            }
            mnuConnection.Show(cmdSelectConnection, new System.Drawing.Point(0, cmdSelectConnection.Height));
        }

        private void mnuConnectionItem_Click(object sender, EventArgs e)
        {
            // Picking a connection clears the level name, geometry field, table cache and level
            // menu, because those belong to the previous connection.
            _item.Connection = GIS.ConnectionPool.GetConnectionByDesc(((ToolStripMenuItem)sender).Text);
            _item.LevelName = null;
            _item.GeometryField = null;
            _tables = null;
            mnuLevel.Items.Clear();
            if (_item.Connection != null) lblConnection.Text = _item.Connection.Description;
            bindingDAL.ResetItem(0);
        }

        private void cmdNewConnection_Click(object sender, EventArgs e)
        {
            if( !FormWPS )
                mnuNewConnection.Show(cmdNewConnection, new System.Drawing.Point(0, cmdNewConnection.Height));
            else
            {
                ConnectDB("it.Soldevia.FX.DAL.WMS");
            }
                
        }

        private void mnuNewConnectionItem_Click(object sender, EventArgs e)
        {
            if (sender is ToolStripMenuItem)
            {
                // Tag holds the assembly name without extension, for example
                // "it.Soldevia.FX.DAL.Oracle", which ConnectDB turns into
                // "it.Soldevia.FX.DAL.Oracle.dll".
                ConnectDB(((ToolStripMenuItem)sender).Tag.ToString());
            }
        }

        private void ConnectDB(string assemblyName)
        {
            System.Reflection.Assembly assembly = null;
            try
            {
                // Loading the DLL first means a missing provider is reported before any connection
                // is created.
                assembly = System.Reflection.Assembly.LoadFrom(assemblyName + ".dll");
            }
            catch
            {
                ThmMessageBox.Show(string.Format("<font color=red><b>Impossibile trovare la DLL</b></font>\n{0}", assemblyName + ".dll"), Application.ProductName, MessageBoxButtons.OK, it.Soldevia.FX.Windows.Forms.MessageBoxIcon.Error);
                return;
            }
            GIS.Connection oConn = new GIS.Connection();
            oConn.AssemblyDll = assemblyName;
            // The new connection joins the pool only if its edit dialog returns OK. Clearing
            // mnuConnection makes the next open rebuild the list with the new entry.
            if (DAL.FormDalItemFactory.OpenItemFormDialog(oConn, this) == DialogResult.OK)
            {
                GIS.ConnectionPool.AddConnection(oConn);
                _item.LevelName = null;
                _item.GeometryField = null;
                _tables = null;
                mnuLevel.Items.Clear();
                if (_item.Connection != null) lblConnection.Text = _item.Connection.Description;
                bindingDAL.ResetItem(0);
                mnuConnection.Items.Clear();
            }
        }

        private void cmdCreateIndex_Click(object sender, EventArgs e)
        {
            // Builds the index on the level's current name and geometry field, and does nothing
            // without a connection.
            if (_item.Connection == null) return;
            Cursor.Current = Cursors.WaitCursor;
            _item.Connection.CreateSpatialIndex(_item.LevelName, _item.GeometryField);
            Cursor.Current = Cursors.Default;
        }
    }
}
