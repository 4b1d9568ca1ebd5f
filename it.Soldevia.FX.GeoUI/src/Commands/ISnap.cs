/*
 * Contract for a snapping helper: Calculate receives candidate geometries, a search point and a
 * pixel dimension, and its result is read back through FindPoint and FindPointDistance.
 */
using System.Collections.Generic;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.GeoUI.Commands
{
    public interface ISnap
    {
        void ClearResult();
        Coordinate FindPoint { get; }
        double FindPointDistance { get; }
        float SnapSize { get; set; }
        IRenderer Renderer { get; set; }
        
        void Calculate(List<Geometry> geometries, Coordinate searchPoint, double pixelDimension);

        void Draw(GeoView gv);

        void ClearDraw(GeoView gv);
    }
}
