using System.Collections.Generic;

using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.DAL.CadFile
{
    /// <summary>
    /// One level of a drawing held in memory: its geometries, each with UserData = its row in the
    /// reader's table.
    /// </summary>
    public class DxfGeoLevel
    {
        private List<Geometry> mItems = new List<Geometry>();

        public string LevelName { get; set; }

        public List<Geometry> Items
        {
            get { return mItems; }
        }

        public IGeoDataReader GeoDataReader { get; set; }

        public void Close()
        {
            if (GeoDataReader != null)
                GeoDataReader.Close();
            mItems.Clear();
        }
    }
}
