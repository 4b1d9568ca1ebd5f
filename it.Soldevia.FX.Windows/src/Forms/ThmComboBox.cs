using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Combo box drawn in the theme font, with an optional "add" button beside the drop-down
    /// arrow that raises AddedNewListItem (the owner adds the new element to the list).
    /// </summary>
    [ToolboxItem(true)]
    public class ThmComboBox : ComboBox
    {
        public delegate void AddedNewListItemEventHandler(object sender, object e);
        public event AddedNewListItemEventHandler AddedNewListItem;

        private bool mShowAddButton = false;
        private bool mUseDefaultHeight = true;
        private ThmButtonStandard mAddButton;
        private ThemeElement themeElementLink;

        public ThmComboBox()
        {
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.Font = ThemeManager.GetDefaultFont();
            themeElementLink = ThemeManager.Current["MainMenuLinkSelected"];
            UpdateHeight();
        }

        [DefaultValue(8.25f)]
        [Category("Appearance")]
        public float FontSize
        {
            get { return Font.Size; }
            set
            {
                Font = new Font(Font.FontFamily, value, Font.Style);
                UpdateHeight();
            }
        }

        /// <summary>
        /// Items as tall as the theme's standard control height.
        /// </summary>
        [DefaultValue(true)]
        [Category("Appearance")]
        public bool UseDefaultHeight
        {
            get { return mUseDefaultHeight; }
            set
            {
                mUseDefaultHeight = value;
                UpdateHeight();
            }
        }

        [DefaultValue(false)]
        [Category("Appearance")]
        public bool ShowAddButton
        {
            get { return mShowAddButton; }
            set
            {
                mShowAddButton = value;
                if (value && mAddButton == null)
                {
                    mAddButton = new ThmButtonStandard();
                    mAddButton.Kind = eButtonStandard.Add;
                    mAddButton.KindSize = eButtonStandardSize.Size16x16;
                    mAddButton.TabStop = false;
                    mAddButton.Click += new EventHandler(mAddButton_Click);
                    this.Controls.Add(mAddButton);
                    PlaceAddButton();
                }
                if (mAddButton != null) mAddButton.Visible = value;
            }
        }

        void mAddButton_Click(object sender, EventArgs e)
        {
            if (AddedNewListItem != null) AddedNewListItem(this, e);
        }

        private void UpdateHeight()
        {
            if (mUseDefaultHeight) ItemHeight = Math.Max(Font.Height, ThemeManager.DefaultControlHeight - 6);
            else ItemHeight = Font.Height + 2;
        }

        private void PlaceAddButton()
        {
            if (mAddButton == null) return;
            int h = ClientSize.Height - 2;
            mAddButton.Bounds = new Rectangle(ClientSize.Width - SystemInformation.VerticalScrollBarWidth - h - 1, 1, h, h);
        }

        protected override void OnResize(EventArgs e)
        {
            base.OnResize(e);
            PlaceAddButton();
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index < 0) return;
            bool selected = (e.State & DrawItemState.Selected) != 0;
            Color fore = ForeColor;
            if (selected && themeElementLink != null)
            {
                using (SolidBrush b = new SolidBrush(themeElementLink.Color.GetBackColor()))
                    e.Graphics.FillRectangle(b, e.Bounds);
                fore = themeElementLink.Color.GetForeColor();
            }
            else
            {
                e.DrawBackground();
                if (selected) fore = SystemColors.HighlightText;
            }
            TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), Font, e.Bounds, fore,
                TextFormatFlags.Left | TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis);
        }
    }
}
