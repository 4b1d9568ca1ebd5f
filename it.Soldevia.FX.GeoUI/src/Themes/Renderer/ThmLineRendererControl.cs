/*
 * Edits a plain line renderer in place: the constructor shows its color, width, dash and cap
 * styles and antialiasing, and UpdateRenderer copies them back into the same renderer and returns
 * it.
 */
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GeoUI.Controls.Renderer;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un LineRenderer.
    /// </summary>
    public class ThmLineRendererControl : RendererControlBase, IRendererControl
    {
        private LineRenderer _renderer;
        private Button _colore;
        private NumericUpDown _spessore;
        private ComboBox _stile;
        private ComboBox _inizio;
        private ComboBox _fine;
        private CheckBox _antialias;

        public ThmLineRendererControl(LineRenderer renderer)
        {
            _renderer = renderer;
            _colore = AddColor("Colore", renderer.LineColor);
            // Widths outside 1–100 are shown clamped and written back clamped.
            _spessore = AddNumber("Spessore", renderer.LineWidth, 1, 100, 0);
            // Styles and caps are matched by number between the IT enums shown here and the
            // DashStyle or LineCap values set on update.
            _stile = AddEnum("Stile", typeof(RendererTools.DashStyleIT), renderer.LineStyle);
            _inizio = AddEnum("Inizio linea", typeof(RendererTools.LineCapIT), renderer.StartCap);
            _fine = AddEnum("Fine linea", typeof(RendererTools.LineCapIT), renderer.EndCap);
            _antialias = AddCheck("Antialias", renderer.AntiAlias);
        }

        /// <summary>
        /// Fields are assigned in place; the returned renderer is the one passed to the
        /// constructor.
        /// </summary>
        public IRenderer UpdateRenderer()
        {
            _renderer.LineColor = _colore.BackColor;
            _renderer.LineWidth = (int)_spessore.Value;
            // With no selection, the current value is returned, so the property stays as it was.
            _renderer.LineStyle = (DashStyle)EnumValue(_stile, _renderer.LineStyle);
            _renderer.StartCap = (LineCap)EnumValue(_inizio, _renderer.StartCap);
            _renderer.EndCap = (LineCap)EnumValue(_fine, _renderer.EndCap);
            _renderer.AntiAlias = _antialias.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.LineRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
