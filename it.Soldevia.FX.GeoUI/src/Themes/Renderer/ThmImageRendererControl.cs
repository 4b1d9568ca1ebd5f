using System.Drawing;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.Themes.Renderer
{
    /// <summary>
    /// Controllo di un ImageRenderer: il renderer disegna l'immagine del livello così com'è e non
    /// ha proprietà, il controllo ne mostra l'anteprima.
    /// </summary>
    public class ThmImageRendererControl : RendererControlBase, IRendererControl
    {
        private ImageRenderer _renderer;

        public ThmImageRendererControl(ImageRenderer renderer)
        {
            _renderer = renderer;
            Panel anteprima = new Panel();
            anteprima.Bounds = new Rectangle(8, 8, 80, 80);
            anteprima.Paint += delegate(object sender, PaintEventArgs e) { _renderer.Preview(e.Graphics, anteprima.ClientRectangle); };
            this.Controls.Add(anteprima);
            this.Height = 96;
        }

        public IRenderer UpdateRenderer()
        {
            return _renderer;
        }

        public RendererType RendererControlType { get { return RendererType.ImageRenderer; } }

        public string RendererControlName { get { return _renderer.Name; } }
    }
}
