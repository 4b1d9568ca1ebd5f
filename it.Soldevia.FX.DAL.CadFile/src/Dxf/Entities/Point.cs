/*
 * A POINT entity, whose Location is filled from groups 10, 20 and 30.
 */
namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    public class Point : EntityObject
    {
        public Vector3 Location = new Vector3();
    }
}
