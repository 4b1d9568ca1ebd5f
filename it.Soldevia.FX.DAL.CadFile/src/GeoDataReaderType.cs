namespace it.Soldevia.FX.DAL.CadFile
{
    /// <summary>
    /// Geometry kind of a level, with the codes of IDataProvider.GetTableGeoType.
    /// </summary>
    public enum GeoDataReaderType
    {
        Point = 1,
        Line = 2,
        Area = 3
    }
}
