/*
 * Contract for a control that produces an IRenderer on request and reports its renderer type and
 * name.
 */
using it.Soldevia.FX.TORRITRA.GIS.Renderer;
using it.Soldevia.FX.GeoUI.Controls;

namespace it.Soldevia.FX.GeoUI.Controls
{
    public interface IRendererControl
    {
        IRenderer UpdateRenderer();

        RendererType RendererControlType { get; }

        string RendererControlName { get; }

    }
}
