namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    /// <summary>
    /// A block reference: the block name (group code 2) and where it is placed.
    /// </summary>
    public class Insert : EntityObject
    {
        public string BlockName;
        public Vector3 InsertionPoint = new Vector3();
    }
}
