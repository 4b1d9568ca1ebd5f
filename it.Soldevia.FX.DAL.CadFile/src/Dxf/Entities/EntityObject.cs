using it.Soldevia.FX.DAL.CadFile.Dxf.Tables;

namespace it.Soldevia.FX.DAL.CadFile.Dxf.Entities
{
    /// <summary>
    /// Common part of the entities: handle, layer (group code 8) and colour (group code 62).
    /// </summary>
    public abstract class EntityObject : DxfObject, IEntityObject
    {
        public Layer Layer { get; set; }

        public AciColor Color { get; set; }
    }
}
