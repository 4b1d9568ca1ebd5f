/*
 * Holds the vertex lists of the three polyline kinds read from a drawing. LWPOLYLINE and 2D
 * POLYLINE keep planar locations plus a closed flag; 3D POLYLINE keeps 3D locations and has no
 * such flag. Each polyline gets its layer and colour from EntityObject.
 */
using System.Collections.Generic;

namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    public class LightWeightPolylineVertex
    {
        public Vector2 Location = new Vector2();
    }

    /// <summary>
    /// LWPOLYLINE.
    /// </summary>
    public class LightWeightPolyline : EntityObject, IPolyline
    {
        /// <summary>
        /// Created empty with each polyline, so vertices can be added at once without a null check;
        /// the other two vertex lists work the same way.
        /// </summary>
        public List<LightWeightPolylineVertex> Vertexes = new List<LightWeightPolylineVertex>();
        public bool IsClosed;
    }

    public class PolylineVertex
    {
        public Vector2 Location = new Vector2();
    }

    /// <summary>
    /// 2D POLYLINE with its VERTEX entities.
    /// </summary>
    public class Polyline : EntityObject, IPolyline
    {
        public List<PolylineVertex> Vertexes = new List<PolylineVertex>();
        public bool IsClosed;
    }

    public class Polyline3dVertex
    {
        public Vector3 Location = new Vector3();
    }

    /// <summary>
    /// 3D POLYLINE (flag 8) with its VERTEX entities.
    /// </summary>
    public class Polyline3d : EntityObject, IPolyline
    {
        public List<Polyline3dVertex> Vertexes = new List<Polyline3dVertex>();
    }
}
