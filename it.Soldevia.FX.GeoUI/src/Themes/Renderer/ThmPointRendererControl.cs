/*
 * Edits a point renderer in place. The constructor fills a row for each setting, taking the symbol
 * choices straight from PointSymbol, and UpdateRenderer writes them back into the same renderer
 * and returns it.
 */
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un PointRenderer.
    /// </summary>
    public class ThmPointRendererControl : RendererControlBase, IRendererControl
    {
        private PointRenderer _renderer;
        private ComboBox _simbolo;
        private NumericUpDown _dimensione;
        private Button _bordo;
        private Button _riempimento;
        private NumericUpDown _spessore;
        private NumericUpDown _angolo;
        private TextBox _campoAngolo;
        private CheckBox _antialias;

        public ThmPointRendererControl(PointRenderer renderer)
        {
            _renderer = renderer;
            _simbolo = AddEnum("Simbolo", typeof(PointSymbol), renderer.Symbol);
            // Size is limited to 1–200 and border width to 1–50; values outside these ranges are
            // shown and saved clamped.
            _dimensione = AddNumber("Dimensione", renderer.Size, 1, 200, 0);
            _bordo = AddColor("Colore bordo", renderer.BorderColor);
            _riempimento = AddColor("Colore riempimento", renderer.FillColor);
            _spessore = AddNumber("Spessore bordo", renderer.LineWidth, 1, 50, 0);
            // Angle is a double, converted to decimal for the spinner, and ranges from -360 to 360
            // with one decimal place.
            _angolo = AddNumber("Angolo", (decimal)renderer.Angle, -360, 360, 1);
            // Campo angolo holds a field name as text, which is saved to FieldAngle unchanged.
            _campoAngolo = AddText("Campo angolo", renderer.FieldAngle);
            _antialias = AddCheck("Antialias", renderer.AntiAlias);
        }

        public IRenderer UpdateRenderer()
        {
            // With no selection, the current symbol is kept.
            _renderer.Symbol = (PointSymbol)EnumValue(_simbolo, _renderer.Symbol);
            _renderer.Size = (int)_dimensione.Value;
            _renderer.BorderColor = _bordo.BackColor;
            _renderer.FillColor = _riempimento.BackColor;
            _renderer.LineWidth = (int)_spessore.Value;
            _renderer.Angle = (double)_angolo.Value;
            _renderer.FieldAngle = _campoAngolo.Text;
            _renderer.AntiAlias = _antialias.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.PointRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
