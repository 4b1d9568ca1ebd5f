/*
 * Renders a list of errors as one HTML page shown in a panel, and lets the user save that page to
 * a file. The constructor stores the errors and a CSS head prefix. The Load handler builds the
 * HTML through LoadErrori. The save button writes whatever HTML the panel currently holds.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using it.Soldevia.FX.DAL;

namespace Nettuno2K
{
    public partial class frmErrors : it.Soldevia.FX.Windows.Forms.ThmForm
    {
        private List<ErrorDAL> _errori;
        private string _cssStyle;

        public frmErrors(List<ErrorDAL> errori, String cssStyle)
        {
            InitializeComponent();
            _errori = errori;
            // A caller-supplied cssStyle replaces the whole prefix, so it must open the html and
            // head elements itself, since LoadErrori appends <body> right after it.
            if (cssStyle == null)
            {
                _cssStyle = "<html><head><style>";
                _cssStyle += " h1, h2, h3 { color: navy; font-weight:bold; }                    \r\n" +
                              "\t\t                      pre  {background-color:#eee; padding:1em }                    \r\n" +
                              "                              .classe { background-color:#eee; corner-radius:6px; padding:0.5em; }";
                _cssStyle += "</style></head>";
            }
            else
                _cssStyle = cssStyle;
        }

        private void LoadErrori()
        {
            String html = _cssStyle + "<body>";
            String currentClassName = null;
            foreach (ErrorDAL item in _errori)
            {
                // Only consecutive errors are grouped: a new h3 and div open whenever ClassName
                // differs from the previous item, so the classes A, B, A yield three sections.
                if (item.ClassName != currentClassName)
                {
                    if (currentClassName == null)
                        html += "<h3>" + item.ClassName + "</h3><div class=\"classe\">";
                    else
                        html += "</div><h3>" + item.ClassName + "</h3><div class=\"classe\">";
                    currentClassName = item.ClassName;
                }
                html += item.ToHtml();
            }
            html += "</div>";
            html += "</body></html>";
            thmHtmlPanel1.Html = html;
        }

        private void thmButtonStandard1_Click(object sender, EventArgs e)
        {
            if (saveFileDialog1.ShowDialog() == DialogResult.OK)
            {
                // FileMode.Create overwrites any existing file at the chosen path.
                System.IO.StreamWriter output = new System.IO.StreamWriter(new System.IO.FileStream(saveFileDialog1.FileName, System.IO.FileMode.Create));
                output.Write(this.thmHtmlPanel1.Html);
                output.Close();
            }
        }

        private void frmErrors_Load(object sender, EventArgs e)
        {
            LoadErrori();
        }
    }
}
