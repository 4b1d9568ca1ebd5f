using it.Soldevia.FX.DAL.CadFile.Dxf.Tables;

namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    /// <summary>
    /// A drawn entity: its layer and its colour.
    /// </summary>
    public interface IEntityObject
    {
        Layer Layer { get; }

        AciColor Color { get; }
    }

    /// <summary>
    /// LWPOLYLINE, 2D POLYLINE and 3D POLYLINE.
    /// </summary>
    public interface IPolyline
    {
    }
}
