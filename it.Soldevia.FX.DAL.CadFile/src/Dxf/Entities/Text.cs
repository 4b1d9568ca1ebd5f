/*
 * A TEXT entity: base point from groups 10-30, text from group 1, rotation from group 50.
 */
namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    public class Text : EntityObject
    {
        public Vector3 BasePoint = new Vector3();
        public string Value;
        /// <summary>
        /// Degrees, counterclockwise.
        /// </summary>
        public double Rotation;
    }
}
