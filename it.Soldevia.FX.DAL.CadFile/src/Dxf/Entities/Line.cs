/*
 * A LINE entity: start point from groups 10-30, end point from groups 11-31.
 */
namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    public class Line : EntityObject
    {
        public Vector3 StartPoint = new Vector3();
        public Vector3 EndPoint = new Vector3();
    }
}
