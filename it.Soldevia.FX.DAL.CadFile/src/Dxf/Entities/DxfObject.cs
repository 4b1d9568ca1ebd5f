namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    /// <summary>
    /// Base of the drawing's objects: the handle (group code 5).
    /// </summary>
    public abstract class DxfObject
    {
        public string Handle { get; set; }
    }
}
