using System;
using System.Drawing;
using System.Windows.Forms;

namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Themed message box: shows the (HTML) text in a MessageBoxForm and returns the button the
    /// user clicked.
    /// </summary>
    public static class ThmMessageBox
    {
        private const int MaxTextWidth = 480;

        public static DialogResult Show(string text)
        {
            return Show(text, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, MessageBoxIcon icon)
        {
            return Show(text, Application.ProductName, MessageBoxButtons.OK, icon);
        }

        public static DialogResult Show(string text, string caption)
        {
            return Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons)
        {
            return Show(text, caption, buttons, MessageBoxIcon.None);
        }

        public static DialogResult Show(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon)
        {
            using (MessageBoxForm frm = new MessageBoxForm())
            {
                frm.Text = caption;

                // Two buttons (Yes/No or OK/Cancel) use cmdOK2 and cmdAnnulla2, a single OK uses cmdOK.
                bool two = buttons == MessageBoxButtons.YesNo || buttons == MessageBoxButtons.OKCancel;
                frm.cmdOK.Visible = !two;
                frm.cmdOK2.Visible = two;
                frm.cmdAnnulla2.Visible = two;
                if (buttons == MessageBoxButtons.YesNo)
                {
                    frm.cmdOK2.Text = "SI";
                    frm.cmdOK2.DialogResult = DialogResult.Yes;
                    frm.cmdAnnulla2.Text = "NO";
                    frm.cmdAnnulla2.DialogResult = DialogResult.No;
                }
                frm.AcceptButton = two ? frm.cmdOK2 : frm.cmdOK;
                frm.CancelButton = two ? frm.cmdAnnulla2 : frm.cmdOK;

                Image image = GetIcon(icon);
                frm.pctIcon.Image = image;
                frm.pctIcon.Visible = image != null;
                if (image == null) frm.lblTesto.Left = frm.pctIcon.Left;

                // The form grows around the text; the buttons keep their distance from the bottom.
                frm.lblTesto.Text = text;
                Size pref = frm.lblTesto.GetPreferredSize(new Size(MaxTextWidth, 0));
                int bottomSpace = frm.ClientSize.Height - frm.cmdOK.Top;
                frm.lblTesto.Size = new Size(Math.Max(frm.lblTesto.Width, pref.Width), pref.Height);
                frm.ClientSize = new Size(Math.Max(frm.ClientSize.Width, frm.lblTesto.Right + 6),
                                          Math.Max(frm.ClientSize.Height, frm.lblTesto.Bottom + 10 + bottomSpace));

                return frm.ShowDialog();
            }
        }

        private static Image GetIcon(MessageBoxIcon icon)
        {
            switch (icon)
            {
                case MessageBoxIcon.Error: return Properties.Resources.Error;
                case MessageBoxIcon.Exclamation: return Properties.Resources.Exclamation;
                case MessageBoxIcon.Warning: return Properties.Resources.Exclamation;
                case MessageBoxIcon.Information: return Properties.Resources.Information;
                case MessageBoxIcon.Question: return Properties.Resources.Question;
                default: return null;
            }
        }
    }
}
