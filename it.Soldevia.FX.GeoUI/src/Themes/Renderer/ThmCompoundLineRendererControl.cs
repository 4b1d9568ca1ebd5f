/*
 * Edits a compound line renderer in place. The constructor fills one row per property from the
 * renderer's current values, and UpdateRenderer writes every field back into the same object and
 * returns it. A main line and two optional extra lines each have a color and a subdivision array.
 * The arrays go to text and back through ArrayToText and TextToArray, both using the current
 * culture, so the decimal separator survives the round trip. Enum rows use the IT enums for
 * display and cast the chosen number to the drawing enum.
 */
using System;
using System.Drawing.Drawing2D;
using System.Globalization;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.GeoUI.Controls.Renderer;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Modifica di un CompoundLineRenderer. Le suddivisioni (compound array) si scrivono come
    /// numeri da 0 a 1 separati da spazi.
    /// </summary>
    public class ThmCompoundLineRendererControl : RendererControlBase, IRendererControl
    {
        private CompoundLineRenderer _renderer;
        private Button _colore;
        private TextBox _suddivisione;
        private CheckBox _usaLinea1;
        private Button _colore1;
        private TextBox _suddivisione1;
        private CheckBox _usaLinea2;
        private Button _colore2;
        private TextBox _suddivisione2;
        private NumericUpDown _spessore;
        private ComboBox _stile;
        private ComboBox _inizio;
        private ComboBox _fine;
        private NumericUpDown _offset;
        private CheckBox _antialias;

        public ThmCompoundLineRendererControl(CompoundLineRenderer renderer)
        {
            _renderer = renderer;
            _colore = AddColor("Colore", renderer.LineColor);
            _suddivisione = AddText("Suddivisione", ArrayToText(renderer.CompoundArray));
            _usaLinea1 = AddCheck("Usa linea 1", renderer.UseLine1);
            _colore1 = AddColor("Colore linea 1", renderer.LineColor1);
            _suddivisione1 = AddText("Suddivisione linea 1", ArrayToText(renderer.CompoundArray1));
            _usaLinea2 = AddCheck("Usa linea 2", renderer.UseLine2);
            _colore2 = AddColor("Colore linea 2", renderer.LineColor2);
            _suddivisione2 = AddText("Suddivisione linea 2", ArrayToText(renderer.CompoundArray2));
            _spessore = AddNumber("Spessore", renderer.LineWidth, 1, 100, 0);
            // Renderer values are matched to DashStyleIT and LineCapIT by number, so those enums
            // must keep the numbers of DashStyle and LineCap.
            _stile = AddEnum("Stile", typeof(RendererTools.DashStyleIT), renderer.LineStyle);
            _inizio = AddEnum("Inizio linea", typeof(RendererTools.LineCapIT), renderer.StartCap);
            _fine = AddEnum("Fine linea", typeof(RendererTools.LineCapIT), renderer.EndCap);
            _offset = AddNumber("Spostamento", renderer.Offset, -100, 100, 0);
            _antialias = AddCheck("Antialias", renderer.AntiAlias);
        }

        private static string ArrayToText(float[] values)
        {
            // A null array shows as an empty box, which TextToArray turns back into null.
            if (values == null) return string.Empty;
            return string.Join(" ", Array.ConvertAll(values, v => v.ToString(CultureInfo.CurrentCulture)));
        }

        private static float[] TextToArray(string text)
        {
            // Repeated spaces give no empty parts; for example, "0 0,3  0,7 1" in an Italian
            // culture yields {0, 0.3, 0.7, 1}.
            string[] parts = text.Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            if (parts.Length == 0) return null;
            // A part that is not a number makes float.Parse throw.
            return Array.ConvertAll(parts, p => float.Parse(p, CultureInfo.CurrentCulture));
        }

        public IRenderer UpdateRenderer()
        {
            _renderer.LineColor = _colore.BackColor;
            _renderer.CompoundArray = TextToArray(_suddivisione.Text);
            _renderer.UseLine1 = _usaLinea1.Checked;
            _renderer.LineColor1 = _colore1.BackColor;
            _renderer.CompoundArray1 = TextToArray(_suddivisione1.Text);
            _renderer.UseLine2 = _usaLinea2.Checked;
            _renderer.LineColor2 = _colore2.BackColor;
            _renderer.CompoundArray2 = TextToArray(_suddivisione2.Text);
            // The spinner has no decimal places, so the cast to int drops nothing.
            _renderer.LineWidth = (int)_spessore.Value;
            // If nothing is selected, the renderer's current style is kept.
            _renderer.LineStyle = (DashStyle)EnumValue(_stile, _renderer.LineStyle);
            _renderer.StartCap = (LineCap)EnumValue(_inizio, _renderer.StartCap);
            _renderer.EndCap = (LineCap)EnumValue(_fine, _renderer.EndCap);
            _renderer.Offset = (int)_offset.Value;
            _renderer.AntiAlias = _antialias.Checked;
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.CompoundLineRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
