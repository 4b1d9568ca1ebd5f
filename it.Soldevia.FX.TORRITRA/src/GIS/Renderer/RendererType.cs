/*
 * Identifies the twelve renderer kinds, numbered 0 to 11, that IRenderer.Type reports.
 */
namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Tipo di renderer
	/// </summary>
	public enum RendererType
	{
		PointRenderer,
		LineRenderer,
		PolygonRenderer,
		IconRenderer,
        ImageRenderer,
        LabelRenderer,
        ArrayRenderer,
        ClassRenderer,
        XorLineRenderer,
        XorPointRenderer,
        CompoundLineRenderer,
        RangRenderer,
        /// <summary>
        /// Range equals RangRenderer (11), and each other alias equals its target's value.
        /// </summary>
        Point = PointRenderer, Label = LabelRenderer, Image = ImageRenderer, Class = ClassRenderer, Range = RangRenderer
	}
}
