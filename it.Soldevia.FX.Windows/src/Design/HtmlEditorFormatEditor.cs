/*
 * HtmlEditorFormatEditor edits an HTML string property from a designer in a modal dialog that
 * holds a ThmHtmlEdit and an OK button. The editor's text becomes the new value only when the
 * dialog ends with OK. The derived class in the second namespace adds nothing.
 */
using System;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using it.Soldevia.FX.Windows.Forms;

namespace it.Soldevia.FX.Windows.Design
{
    /// <summary>
    /// Property editor of the HTML texts (TextHtml): edits the value in a ThmHtmlEdit inside a
    /// dialog and returns the new HTML when the dialog is confirmed.
    /// </summary>
    public class HtmlEditorFormatEditor : UITypeEditor
    {
        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // Modal makes the property grid show a button that opens EditValue.
            return UITypeEditorEditStyle.Modal;
        }

        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            using (Form dlg = new Form())
            using (ThmHtmlEdit editor = new ThmHtmlEdit())
            {
                Button ok = new Button();
                ok.Text = "OK";
                ok.DialogResult = DialogResult.OK;
                ok.Dock = DockStyle.Bottom;
                editor.Dock = DockStyle.Fill;
                // A value that is not a string starts the editor with null text.
                editor.Text = value as string;
                // The dialog title is the property's display name when the context provides one,
                // otherwise "Html".
                dlg.Text = context != null && context.PropertyDescriptor != null ? context.PropertyDescriptor.DisplayName : "Html";
                dlg.ClientSize = new System.Drawing.Size(420, 300);
                dlg.StartPosition = FormStartPosition.CenterParent;
                dlg.Controls.Add(editor);
                dlg.Controls.Add(ok);
                dlg.AcceptButton = ok;

                IWindowsFormsEditorService service = provider == null ? null : (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
                // The designer's editor service is used when one is available, so the dialog opens
                // over the designer. Otherwise it opens on its own.
                DialogResult result = service != null ? service.ShowDialog(dlg) : dlg.ShowDialog();
                // Closing the dialog without OK returns the original value untouched. Both the
                // form and the editor are disposed when the using blocks end.
                return result == DialogResult.OK ? editor.Text : value;
            }
        }
    }
}

namespace it.Soldevia.FX.Windows.Forms.Design
{
    /// <summary>
    /// The same editor, named from it.Soldevia.FX.Windows.Forms.
    /// </summary>
    public class HtmlEditorFormatEditor : it.Soldevia.FX.Windows.Design.HtmlEditorFormatEditor
    {
    }
}
