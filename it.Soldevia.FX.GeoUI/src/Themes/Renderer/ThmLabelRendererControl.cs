/*
 * Edits a label renderer in place. Text boxes hold the field names for the label and its angle,
 * and the font and color come from buttons that keep them in Tag and BackColor. UpdateRenderer
 * writes all values back into the same renderer and returns it.
 */
using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.Utils.Text;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un LabelRenderer.
    /// </summary>
    public class ThmLabelRendererControl : RendererControlBase, IRendererControl
    {
        private LabelRenderer _renderer;
        private TextBox _campo;
        private TextBox _campoAngolo;
        private Button _carattere;
        private Button _colore;
        private NumericUpDown _offsetX;
        private NumericUpDown _offsetY;
        private ComboBox _allineamento;
        private CheckBox _antialias;

        public ThmLabelRendererControl(LabelRenderer renderer)
        {
            _renderer = renderer;
            _campo = AddText("Campo etichetta", renderer.LabelField);
            _campoAngolo = AddText("Campo angolo", renderer.AngleField);
            // The button text is built from renderer.Font, so the renderer must have a font when
            // this control is created.
            _carattere = AddFont("Carattere", renderer.Font);
            _colore = AddColor("Colore", renderer.ForeColor);
            _offsetX = AddNumber("Spostamento X", renderer.OffsetX, -500, 500, 0);
            _offsetY = AddNumber("Spostamento Y", renderer.OffsetY, -500, 500, 0);
            // Unlike the line enums, the TextAlign values are listed directly rather than through
            // an IT counterpart.
            _allineamento = AddEnum("Allineamento", typeof(TextAlign), renderer.OrizzontalAlign);
            _antialias = AddCheck("Antialias", renderer.AntiAlias);
        }

        public IRenderer UpdateRenderer()
        {
            _renderer.LabelField = _campo.Text;
            _renderer.AngleField = _campoAngolo.Text;
            // The Font object in Tag is assigned as it is: either the unchanged original or the
            // one returned by the font dialog.
            _renderer.Font = (Font)_carattere.Tag;
            _renderer.ForeColor = _colore.BackColor;
            _renderer.OffsetX = (int)_offsetX.Value;
            _renderer.OffsetY = (int)_offsetY.Value;
            _renderer.OrizzontalAlign = (TextAlign)EnumValue(_allineamento, _renderer.OrizzontalAlign);
            _renderer.AntiAlias = _antialias.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.LabelRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
