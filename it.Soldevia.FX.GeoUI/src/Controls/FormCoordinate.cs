/*
 * Shows a coordinate's X and Y in two text boxes and, on OK in a modal dialog, parses them back
 * into the _coordinate that callers read through CurrentItem. Cancel, and OK in a non-modal form,
 * close without writing anything.
 */
using System;
using System.Windows.Forms;
using System.Globalization;

using it.Soldevia.FX.Themes;
using it.Soldevia.FX.Windows.Forms;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.GeoUI.Controls
{
    public partial class FormCoordinate : ThmForm
    {
        private Coordinate _coordinate;
        /// <summary>
        /// Parse format for both boxes: comma decimal separator, no group separator, set in the
        /// constructor.
        /// </summary>
        private System.Globalization.NumberFormatInfo nInfo = new System.Globalization.NumberFormatInfo();

        public FormCoordinate(Coordinate point)
            : base()
        {
            InitializeComponent();
            this._coordinate = point;

            // Three decimals in the current culture, e.g. 12.3456 shows as "12.346" where the
            // culture uses a period.
            txtX.Text = point.X.ToString("0.000");
            txtY.Text = point.Y.ToString("0.000");

            nInfo.NumberDecimalSeparator = ",";
            nInfo.NumberGroupSeparator = "";
        }

        public Coordinate CurrentItem
        {
            get { return this._coordinate; }
        }

        private void cmdAnnulla_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
            else
            {
                DialogResult = System.Windows.Forms.DialogResult.Cancel;
                Close();
            }
        }

        /// <summary>
        /// X and Y are parsed separately, so an invalid X still lets a valid Y be stored.
        /// </summary>
        private void cmdOK_Click(object sender, EventArgs e)
        {
            if (Modal)
            {
                double d;
                try
                {
                    d = 0;
                    // Empty or invalid input leaves the coordinate as it was.
                    if (double.TryParse(txtX.Text, System.Globalization.NumberStyles.Any, nInfo, out d))
                        _coordinate.X = d;
                }
                catch
                {
                }
                try
                {
                    d = 0;
                    if (double.TryParse(txtY.Text, System.Globalization.NumberStyles.Any, nInfo, out d))
                        _coordinate.Y = d;
                }
                catch
                {
                }
                this.DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
            else
            {
                // No text is read here, so the coordinate keeps its values.
                DialogResult = System.Windows.Forms.DialogResult.OK;
                Close();
            }
        }
    }
}
