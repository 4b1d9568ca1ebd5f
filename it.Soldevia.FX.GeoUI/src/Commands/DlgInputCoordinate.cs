/*
 * Lets the user type an X and a Y and hand them to a command as one point. Pressing Inserisci, or
 * Enter through AcceptButton, parses both boxes with the current culture. If either box fails to
 * parse, a message is shown and nothing is sent; otherwise a Coordinate goes to the command's
 * AddPoint. The dialog stays open, so several points can be entered in turn.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Windows.Forms;
using MessageBoxIcon = it.Soldevia.FX.Windows.Forms.MessageBoxIcon;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// Finestra per digitare le coordinate di un punto: Inserisci passa il punto al comando.
    /// </summary>
    public class DlgInputCoordinate : ThmDialogControl
    {
        Command _command;
        private TextBox txtX;
        private TextBox txtY;
        private ThmButtonStandard cmdInserisci;

        public DlgInputCoordinate(Command command)
        {
            InitializeComponent();
            _command = command;
        }

        public Point FormLocation
        {
            set
            {
                // The start position must be Manual, otherwise the form ignores Location when it
                // is shown.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = value;
            }
        }

        public bool ShowCloseButton
        {
            set { this.ControlBox = value; }
        }

        private void InitializeComponent()
        {
            Label lblX = new Label();
            Label lblY = new Label();
            this.txtX = new TextBox();
            this.txtY = new TextBox();
            this.cmdInserisci = new ThmButtonStandard();
            this.SuspendLayout();
            lblX.Text = "X";
            lblX.Location = new Point(8, 33);
            lblX.Size = new Size(20, 20);
            this.txtX.Location = new Point(30, 30);
            this.txtX.Size = new Size(110, 20);
            lblY.Text = "Y";
            lblY.Location = new Point(148, 33);
            lblY.Size = new Size(20, 20);
            this.txtY.Location = new Point(170, 30);
            this.txtY.Size = new Size(110, 20);
            this.cmdInserisci.Kind = eButtonStandard.OK;
            this.cmdInserisci.KindSize = eButtonStandardSize.Size16;
            this.cmdInserisci.Location = new Point(290, 27);
            this.cmdInserisci.Size = new Size(90, 26);
            this.cmdInserisci.Text = "Inserisci";
            this.cmdInserisci.Click += new EventHandler(this.cmdInserisci_Click);
            this.Controls.Add(lblX);
            this.Controls.Add(this.txtX);
            this.Controls.Add(lblY);
            this.Controls.Add(this.txtY);
            this.Controls.Add(this.cmdInserisci);
            this.AcceptButton = this.cmdInserisci;
            this.ClientSize = new Size(390, 64);
            this.Name = "DlgInputCoordinate";
            this.Text = "Inserisci coordinata";
            this.ResumeLayout(false);
        }

        private void cmdInserisci_Click(object sender, EventArgs e)
        {
            double x, y;
            if (!double.TryParse(txtX.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out x) ||
                !double.TryParse(txtY.Text, NumberStyles.Float, CultureInfo.CurrentCulture, out y))
            {
                ThmMessageBox.Show("Coordinate non valide", MessageBoxIcon.Exclamation);
                return;
            }
            _command.AddPoint(new Coordinate(x, y));
        }
    }
}
