using System.ComponentModel;
using System.Windows.Forms;
using it.Soldevia.FX.Themes;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Tool tip drawn in the theme font and colours of the element "ToolTip" when the theme has
    /// one.
    /// </summary>
    [ToolboxItem(true)]
    public class ThmToolTip : ToolTip
    {
        public ThmToolTip()
        {
            Init();
        }

        public ThmToolTip(IContainer container) : base(container)
        {
            Init();
        }

        private void Init()
        {
            // Without a "ToolTip" element the tool tip keeps the standard drawing and sizing.
            ThemeElement element = ThemeManager.Current["ToolTip"];
            if (element == null) return;
            if (!element.Color.BackColor.IsEmpty) this.BackColor = element.Color.BackColor;
            if (!element.Color.ForeColor.IsEmpty) this.ForeColor = element.Color.ForeColor;
            // Owner drawing and the handlers are attached only when the element exists. Empty
            // colours in it keep the base values.
            this.OwnerDraw = true;
            this.Draw += new DrawToolTipEventHandler(ThmToolTip_Draw);
            this.Popup += new PopupEventHandler(ThmToolTip_Popup);
        }

        void ThmToolTip_Popup(object sender, PopupEventArgs e)
        {
            // The box is sized for the theme font, so the centred text in Draw fits. 8 and 6
            // pixels of padding: a tip measuring 100x15 gets 108x21.
            System.Drawing.Size size = TextRenderer.MeasureText(GetToolTip(e.AssociatedControl), ThemeManager.GetDefaultFont());
            e.ToolTipSize = new System.Drawing.Size(size.Width + 8, size.Height + 6);
        }

        void ThmToolTip_Draw(object sender, DrawToolTipEventArgs e)
        {
            e.DrawBackground();
            e.DrawBorder();
            TextRenderer.DrawText(e.Graphics, e.ToolTipText, ThemeManager.GetDefaultFont(), e.Bounds, this.ForeColor,
                TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }
    }
}
