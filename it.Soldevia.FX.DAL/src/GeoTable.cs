/*
 * Plain holder naming a database table and the column in it that stores geometry; both start null
 * and are set through the properties.
 */
using System;

namespace it.Soldevia.FX.DAL
{
    using it.Soldevia.FX.Geo;
    using it.Soldevia.FX.DAL.Filter;

    public class GeoTable 
    {
        private string _tablename;
        private string _geometrycolumn;
       
        public GeoTable()
        { }

        public String TableName
        {
            get { return _tablename; }
            set { _tablename = value; }
        }

         public string GeometryColumn
        {
            get { return _geometrycolumn; }
            set { _geometrycolumn = value; }
        }

    }
}
