using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.Windows
{
    /// <summary>
    /// Bar under a search panel with the buttons "Cerca" (ExecuteSearch) and "Nuova ricerca"
    /// (ExecuteNewSearch).
    /// </summary>
    [ToolboxItem(true)]
    public class ThmSearchToolbar : ThmToolStrip
    {
        public delegate void ExecuteSearchEventHandler();
        public delegate void ExecuteNewSearchEventHandler();

        public event ExecuteSearchEventHandler ExecuteSearch;
        public event ExecuteNewSearchEventHandler ExecuteNewSearch;

        private ToolStripButton btnSearch;
        private ToolStripButton btnNewSearch;

        public ThmSearchToolbar()
        {
            btnSearch = new ToolStripButton("Cerca", Properties.Resources.Find_16);
            // Right-aligned items are laid out from the right edge in the order added, so "Cerca"
            // sits rightmost with "Nuova ricerca" to its left.
            btnSearch.Alignment = ToolStripItemAlignment.Right;
            // Built once from the strip's Font at construction. A later change to the strip Font
            // does not reach this button.
            btnSearch.Font = new Font(Font, FontStyle.Bold);
            btnSearch.Click += new EventHandler(btnSearch_Click);

            btnNewSearch = new ToolStripButton("Nuova ricerca", Properties.Resources.List_16);
            btnNewSearch.Alignment = ToolStripItemAlignment.Right;
            btnNewSearch.Click += new EventHandler(btnNewSearch_Click);

            this.Items.Add(btnSearch);
            this.Items.Add(btnNewSearch);
        }

        /// <summary>
        /// Colours only the "Nuova ricerca" button; ForeColorSearch colours "Cerca".
        /// </summary>
        [Category("Appearance")]
        public Color ForeColorButton
        {
            get { return btnNewSearch.ForeColor; }
            set { btnNewSearch.ForeColor = value; }
        }

        [Category("Appearance")]
        public Color ForeColorSearch
        {
            get { return btnSearch.ForeColor; }
            set { btnSearch.ForeColor = value; }
        }

        void btnSearch_Click(object sender, EventArgs e)
        {
            // With no subscriber a click does nothing.
            if (ExecuteSearch != null) ExecuteSearch();
        }

        void btnNewSearch_Click(object sender, EventArgs e)
        {
            if (ExecuteNewSearch != null) ExecuteNewSearch();
        }
    }
}
