/*
 * Edits an icon renderer in place. The constructor fills one row per setting from the renderer,
 * and UpdateRenderer copies the edited values back into the same object and returns it. The icon
 * row takes the space of two rows and keeps the bitmap in the button's Tag.
 */
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un IconRenderer.
    /// </summary>
    public class ThmIconRendererControl : RendererControlBase, IRendererControl
    {
        private IconRenderer _renderer;
        private Button _icona;
        private NumericUpDown _larghezza;
        private NumericUpDown _altezza;
        private NumericUpDown _angolo;
        private Button _trasparente;
        private NumericUpDown _alpha;
        private NumericUpDown _offset;
        private CheckBox _scalabile;
        private NumericUpDown _scalaRiferimento;
        private CheckBox _disabilitata;

        public ThmIconRendererControl(IconRenderer renderer)
        {
            _renderer = renderer;
            _icona = AddImage("Icona", renderer.Icon);
            // A renderer width outside 1–128 is shown clamped, and the clamped value is written
            // back on update.
            _larghezza = AddNumber("Larghezza", renderer.Width, 1, 128, 0);
            _altezza = AddNumber("Altezza", renderer.Height, 1, 128, 0);
            // Angle is a float, cast to decimal for the spinner and back to float on update; one
            // decimal place is shown.
            _angolo = AddNumber("Angolo", (decimal)renderer.Angle, -360, 360, 1);
            _trasparente = AddColor("Colore trasparente", renderer.TransparentColor);
            _alpha = AddNumber("Opacità", renderer.Alpha, 1, 100, 0);
            _offset = AddNumber("Spostamento", renderer.Offset, -100, 100, 0);
            _scalabile = AddCheck("Scalabile", renderer.Scalable);
            _scalaRiferimento = AddNumber("Scala di riferimento", (decimal)renderer.ScaleReference, 0, 100000000, 0);
            _disabilitata = AddCheck("Disabilitata", renderer.Disabled);
        }

        public IRenderer UpdateRenderer()
        {
            // Icon reimposta larghezza e altezza dalla bitmap: si assegna solo se cambiata e prima
            // delle dimensioni.
            Bitmap icona = (Bitmap)_icona.Tag;
            // The comparison is by reference: Tag still holds renderer.Icon unless a file was
            // loaded, so an untouched icon is not reassigned and the typed width and height are
            // not overwritten.
            if (icona != null && icona != _renderer.Icon) _renderer.Icon = icona;
            _renderer.Width = (int)_larghezza.Value;
            _renderer.Height = (int)_altezza.Value;
            _renderer.Angle = (float)_angolo.Value;
            _renderer.TransparentColor = _trasparente.BackColor;
            _renderer.Alpha = (int)_alpha.Value;
            _renderer.Offset = (int)_offset.Value;
            _renderer.Scalable = _scalabile.Checked;
            _renderer.ScaleReference = (float)_scalaRiferimento.Value;
            _renderer.Disabled = _disabilitata.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.IconRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
