/*
 * Edits a polygon renderer in place. The rows cover the border, the fill style with its color,
 * hatch and texture image, and antialiasing, and UpdateRenderer copies every row back into the
 * same renderer and returns it. Fill style, hatch and texture layout use IT enums for display and
 * are cast to PolygonFillStyle, HatchStyle and WrapMode by number.
 */
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GeoUI.Controls.Renderer;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un PolygonRenderer.
    /// </summary>
    public class ThmPolygonRendererControl : RendererControlBase, IRendererControl
    {
        private PolygonRenderer _renderer;
        private Button _bordo;
        private NumericUpDown _spessore;
        private ComboBox _stileBordo;
        private NumericUpDown _offset;
        private ComboBox _riempimento;
        private Button _colore;
        private ComboBox _tratteggio;
        private Button _sfondo;
        private Button _immagine;
        private ComboBox _modoImmagine;
        private CheckBox _antialias;

        public ThmPolygonRendererControl(PolygonRenderer renderer)
        {
            _renderer = renderer;
            _bordo = AddColor("Colore bordo", renderer.BorderColor);
            // Border width may be 0 here, unlike the other line widths, which start at 1.
            _spessore = AddNumber("Spessore bordo", renderer.BorderWidth, 0, 100, 0);
            _stileBordo = AddEnum("Stile bordo", typeof(RendererTools.DashStyleIT), renderer.BorderStyle);
            _offset = AddNumber("Spostamento bordo", renderer.Offset, -100, 100, 0);
            _riempimento = AddEnum("Riempimento", typeof(RendererTools.PolygonFillStyleIT), renderer.FillStyle);
            _colore = AddColor("Colore riempimento", renderer.FillColor);
            _tratteggio = AddEnum("Tratteggio", typeof(RendererTools.HatchStyleIT), renderer.HatchStyle);
            _sfondo = AddColor("Sfondo tratteggio", renderer.HatchBackColor);
            // The texture row takes the height of two rows; a renderer without a texture leaves
            // Tag null.
            _immagine = AddImage("Immagine", renderer.Texture);
            _modoImmagine = AddEnum("Disposizione immagine", typeof(RendererTools.WrapModeIT), renderer.TextureMode);
            _antialias = AddCheck("Antialias", renderer.Antialias);
        }

        public IRenderer UpdateRenderer()
        {
            _renderer.BorderColor = _bordo.BackColor;
            _renderer.BorderWidth = (int)_spessore.Value;
            _renderer.BorderStyle = (DashStyle)EnumValue(_stileBordo, _renderer.BorderStyle);
            _renderer.Offset = (int)_offset.Value;
            // Each enum row falls back to the renderer's current value when nothing is selected.
            _renderer.FillStyle = (PolygonFillStyle)EnumValue(_riempimento, _renderer.FillStyle);
            _renderer.FillColor = _colore.BackColor;
            _renderer.HatchStyle = (HatchStyle)EnumValue(_tratteggio, _renderer.HatchStyle);
            _renderer.HatchBackColor = _sfondo.BackColor;
            // Texture is always assigned from Tag, so a missing texture stays null and a loaded
            // file replaces it.
            _renderer.Texture = (Bitmap)_immagine.Tag;
            _renderer.TextureMode = (WrapMode)EnumValue(_modoImmagine, _renderer.TextureMode);
            _renderer.Antialias = _antialias.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.PolygonRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
