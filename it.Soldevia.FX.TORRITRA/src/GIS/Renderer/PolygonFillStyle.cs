/*
 * Selects how a polygon is filled: none, solid, hatch or texture; Cross is another name for Hatch.
 */
using System.Drawing.Design;

using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Utils;
using it.Soldevia.FX.Attributes;

namespace it.Soldevia.FX.TORRITRA.GIS.Renderer
{
	/// <summary>
	/// Stile di un poligono
	/// </summary>
	public enum PolygonFillStyle
	{
        None,
        Solid,
        Hatch,
        Texture,
        Cross = Hatch
	}
}
