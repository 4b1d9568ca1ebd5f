/*
 * Loads DXF drawings into a pool of DxfGeoLevel objects keyed by upper-cased level name. Each DXF
 * file yields four levels whose names carry the suffixes (P), (L), (A) and (T). These hold points
 * and block inserts, open polylines and lines, ring-shaped polylines as polygons, and texts.
 * LoadGeoLevel strips the suffix, skips files already recorded, and hands .DXF files to LoadDXF.
 * LoadDXF parses the document and runs the four converters. Each converter fills the level's
 * geometries and a DataTable whose row order matches each geometry's UserData index, wrapped in a
 * DxfGeoDataReader. GetGeoLevel reads the pool and Close empties it. ReadDXF_Line and
 * ReadDXF_Polygon return layer-filtered geometry lists without touching the pool.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Globalization;

using System.IO;

using System.Data;


using it.Soldevia.FX.DAL.CadFile.Dxf;
// Importa i namespace degli Entity che servono (in base ai progetti)
using it.Soldevia.FX.DAL.CadFile.Dxf.Entities;
using it.Soldevia.FX.Geo.Geometries;
using it.Soldevia.FX.Geo;
using it.Soldevia.FX.Geo.CoordinateSystems;
using it.Soldevia.FX.DAL.CadFile.Dxf.Tables;

namespace it.Soldevia.FX.DAL.CadFile
{
    /// <summary>
    /// Pool di GeoLevel identificati per nome
    /// </summary>
    public class GeoLevelPool
    {
        /// <summary>
        /// Key is the upper-cased level name including its suffix, e.g. "ROADS.DXF(L)". The value
        /// is the level built from that file.
        /// </summary>
        Dictionary<string, DxfGeoLevel> mPool;
        /// <summary>
        /// Upper-cased file names (without suffix) already passed to LoadDXF. A load that failed is
        /// recorded as well, so later calls for that file return null without retrying.
        /// </summary>
        List<string> _LoadedFile = new List<string>();
        /// <summary>
        /// Error text from the most recent load. It is reset at the start of each new load and is
        /// what LoadGeoLevel returns.
        /// </summary>
        string mLoaderError = null;


        public GeoLevelPool()
        {
            mPool = new Dictionary<string,DxfGeoLevel>();
        }

        /// <summary>
        /// Carica in memoria un GeoLevel  CAD con le diverse geometrie dal file specificato
        /// </summary>
        /// <param name="LevelName">Se il suffisso del nome del livello termina con (P),(L),(A) o (T) sarà caricato nel GeoLevel come punti,linee,aree o text annotation</param>
        public string LoadGeoLevel(string path, string LevelName)
        {
            // Assumes a three-character suffix, e.g. "roads.dxf(L)" becomes "roads.dxf". A name
            // shorter than three characters makes Substring throw ArgumentOutOfRangeException.
            string lname = LevelName.Substring(0, LevelName.Length - 3);   // Toglie il (p) .....
            // Any suffix of a known file counts as loaded, because one load creates all four
            // levels. A null return here looks the same as a successful load.
            if (_LoadedFile.Contains(lname.ToUpper())) return null;
            mLoaderError = null;

            string fullname = path + "\\" + lname;         // Elimina i suffissi (P),(L),(A),(T)
            // A non-null return means an error. A missing file is reported without being recorded,
            // so it can be retried later.
            if (File.Exists(fullname) == false) return "Errore in apertura\nFile non trovato";

            FileInfo fi = new FileInfo(fullname);
            bool rv = false;
            // Only the .DXF extension is handled. Any other existing file returns null, with no
            // levels added and nothing recorded.
            switch (fi.Extension.ToUpper())
            {
                case ".DXF":
                    rv=LoadDXF(path, lname);
                    _LoadedFile.Add(lname.ToUpper());
                    break;
            }
            // null after a successful DXF load, otherwise the message LoadDXF stored.
            return mLoaderError;
        }

        /// <summary>
        /// Cerca nel pool il GeoLevel, se non trovato ritorna nullo
        /// </summary>
        public DxfGeoLevel GetGeoLevel(string LevelName)
        {
            DxfGeoLevel dt = null;
            try
            {
                // The key is upper-cased, so lookups ignore case, matching how LoadDXF stores the
                // levels.
                this.mPool.TryGetValue(LevelName.ToUpper(), out dt);
            }
            catch 
            {
            }
            // Stays null when the name is unknown, or when the lookup threw (e.g. a null LevelName
            // fails in ToUpper inside the try).
            return dt;
        }

        /// <summary>
        /// Chiude tutti i livelli presenti nel pool
        /// </summary>
        public void Close()
        {
            foreach (DxfGeoLevel dgl in mPool.Values)
            {
                // Each level is closed before the dictionary is emptied. _LoadedFile is not
                // cleared, so LoadGeoLevel still treats those files as loaded and returns null
                // without adding their levels back.
                dgl.Close();
            }
            mPool.Clear();
        }

        //  ---------------------------------------------------------------------
        //   L O A D D X F
        //  ---------------------------------------------------------------------
        private bool LoadDXF(string path,string LevelName)
        {
            // Load
            DxfDocument dxf = new DxfDocument();
            string fullname = path + "\\" + LevelName;

            try
            {
                // A parse failure stores the message and returns before any level is created, so
                // the pool gets none of the four levels.
                dxf.Load(fullname);
            }
            catch (Exception er)
            {
                mLoaderError = "Errore in apertura del file\n" + er.Message;
                return false;
            }
            // Convert
            DxfGeoLevel dgl_p = new DxfGeoLevel();
            dgl_p.LevelName = LevelName+"(P)";
            ConvertDXF_GeoPoint(dgl_p, dxf);
            // Dictionary.Add throws on a duplicate key. The _LoadedFile check in LoadGeoLevel
            // keeps a file from reaching here twice.
            mPool.Add(dgl_p.LevelName.ToUpper(), dgl_p);

            DxfGeoLevel dgl_l = new DxfGeoLevel();
            dgl_l.LevelName = LevelName+"(L)";
            ConvertDXF_Line(dgl_l, dxf);
            mPool.Add(dgl_l.LevelName.ToUpper(), dgl_l);

            DxfGeoLevel dgl_a = new DxfGeoLevel();
            dgl_a.LevelName = LevelName+"(A)";
            ConvertDXF_Polygon(dgl_a, dxf);
            mPool.Add(dgl_a.LevelName.ToUpper(), dgl_a);

            DxfGeoLevel dgl_t = new DxfGeoLevel();
            dgl_t.LevelName = LevelName + "(T)";
            ConvertDXF_Text(dgl_t, dxf);
            mPool.Add(dgl_t.LevelName.ToUpper(), dgl_t);

            return true;
        }

        //  ---------------------------------------------------------------------
        //   C O N V E R T   D X F   P O L Y G O N  (and 3DPoluline)
        //  ---------------------------------------------------------------------
        /// <summary>
        /// Convert DxfPolyline or LightWightPlyline to Polygon (LinearRing)
        /// </summary>
        private void ConvertDXF_Polygon(DxfGeoLevel dgl, DxfDocument dxf)
        {
            // idx grows only for polylines that become polygons. Each geometry's UserData
            // therefore equals its row index in dt.
            int idx = 0;
            DataTable dt = CreateDataTable(dgl.LevelName);
            foreach (IEntityObject en in dxf.Polylines)
            {
                Geometry g = ConvertDxfPolygon(en);
                if (g == null) continue;
                g.UserData = idx;
                dgl.Items.Add(g);
                DataRow r = dt.NewRow();
                // Column order (handle, layer, color index) must match CreateDataTable.
                r[0] = ((DxfObject)en).Handle;
                r[1] = en.Layer.Name;
                r[2] = en.Color.Index; 
                dt.Rows.Add(r); 
                // Marks the new row as unchanged, so the table starts with no pending edits.
                r.AcceptChanges(); 
                idx++;
            }
            dgl.GeoDataReader = new DxfGeoDataReader(dt);
        }

        // FILTRO PER LIVELLO !!!
        public List<Geometry> ReadDXF_Line(DxfDocument dxf,string layerFilter)
        {
            // A null layerFilter accepts every layer. Otherwise the layer name must match exactly,
            // case included.
            List<Geometry> dgl = new List<Geometry>();

            int idx = 0;
            bool valid;
            foreach (IPolyline poly in dxf.Polylines)
            {
                IEntityObject en = poly as IEntityObject;
                valid = false;
                if (layerFilter != null)
                {
                    if (en.Layer.Name == layerFilter) valid = true;
                }
                else valid = true;
                
                if (valid)
                {
                    Geometry g = ConvertDxfPolyline(en);
                    if (g == null) continue;
                    // One counter runs over polylines and then lines, so line indexes continue
                    // after the last converted polyline.
                    g.UserData = idx;
                    dgl.Add(g);
                    idx++;
                }
            }
            foreach (Line l in dxf.Lines)
            {
                IEntityObject en = l as IEntityObject;
                valid = false;
                if (layerFilter != null)
                {
                    if (en.Layer.Name == layerFilter) valid = true;
                }
                else valid = true;
                if (valid)
                {
                    // Each Line becomes a two-point LineString that keeps Z for both ends.
                    it.Soldevia.FX.DAL.CadFile.Dxf.Entities.Line line = en as it.Soldevia.FX.DAL.CadFile.Dxf.Entities.Line;
                    List<Coordinate> lp = new List<Coordinate>();
                    lp.Add(new Coordinate(line.StartPoint.X, line.StartPoint.Y, line.StartPoint.Z));
                    lp.Add(new Coordinate(line.EndPoint.X, line.EndPoint.Y, line.EndPoint.Z));
                    Geometry g = new it.Soldevia.FX.Geo.Geometries.LineString(lp.ToArray());
                    g.UserData = idx;
                    dgl.Add(g);
                    idx++;
                }
            }
            return dgl;
        }

        /// <summary>
        /// Same filtering as ReadDXF_Line, but only polylines that ConvertDxfPolygon accepts as
        /// rings are returned.
        /// </summary>
        public List<Geometry> ReadDXF_Polygon(DxfDocument dxf, string layerFilter)
        {
            List<Geometry> dgl = new List<Geometry>();

            int idx = 0;
            bool valid;
            foreach (IEntityObject en in dxf.Polylines)
            {
                valid = false;
                if (layerFilter != null)
                {
                    if (en.Layer.Name == layerFilter) valid = true;
                }
                else valid = true;
                if (valid) 
                {
                    Geometry g = ConvertDxfPolygon(en);
                    if (g == null) continue;
                    g.UserData = idx;
                    dgl.Add(g);
                    idx++;
                }
            }
            return dgl;
        }
        //  ---------------------------------------------------------------------
        //   C O N V E R T   D X F   L I N E  (and 3DPoluline)
        //  ---------------------------------------------------------------------
        private void ConvertDXF_Line(DxfGeoLevel dgl, DxfDocument dxf)
        {
            // Same numbering as ConvertDXF_Polygon. A row is added only for each geometry that is
            // kept, so UserData stays equal to the row index.
            int idx = 0;
            DataTable dt = CreateDataTable(dgl.LevelName);
            foreach (IPolyline poly in dxf.Polylines)
            {
                IEntityObject en = poly as IEntityObject;
                Geometry g = ConvertDxfPolyline(en);
                if (g == null) continue;
                g.UserData = idx;
                dgl.Items.Add(g);
                DataRow r = dt.NewRow();
                r[0] = ((DxfObject)en).Handle;
                r[1] = en.Layer.Name;
                r[2] = en.Color.Index; 
                dt.Rows.Add(r); 
                r.AcceptChanges(); 

                idx++;
            }

            // Lines are numbered after the polylines. E.g. with 3 converted polylines, the first
            // line gets UserData 3 and sits in row 3.
            foreach (Line l in dxf.Lines)
            {
                IEntityObject en = l as IEntityObject;
                it.Soldevia.FX.DAL.CadFile.Dxf.Entities.Line line = en as it.Soldevia.FX.DAL.CadFile.Dxf.Entities.Line;
                List<Coordinate> lp = new List<Coordinate>();
                lp.Add(new Coordinate(line.StartPoint.X, line.StartPoint.Y, line.StartPoint.Z));
                lp.Add(new Coordinate(line.EndPoint.X, line.EndPoint.Y, line.EndPoint.Z));
                Geometry g = new it.Soldevia.FX.Geo.Geometries.LineString(lp.ToArray());
                g.UserData = idx;
                dgl.Items.Add(g);
                DataRow r = dt.NewRow();
                r[0] = ((DxfObject)en).Handle;
                r[1] = en.Layer.Name;
                r[2] = en.Color.Index; 
                dt.Rows.Add(r); 
                r.AcceptChanges(); 

                idx++;
            }
            dgl.GeoDataReader = new DxfGeoDataReader(dt);
        }

        /// <summary>
        /// Conversion LwPolygon to Polygon
        /// </summary>
        /// <returns></returns>
        public Geometry ConvertDxfPolygon(IEntityObject poly)
        {
            // Returns null for entity types other than the three polyline kinds. It also returns
            // null when no valid ring can be built.
            Geometry g = null;

            if (poly is LightWeightPolyline)
            {
                LightWeightPolyline lw = poly as LightWeightPolyline;
                if (lw.Vertexes == null) return null;
                // At least three vertices are needed before the closing point is added.
                if (lw.Vertexes.Count < 3) return null;
                // An open polyline is still accepted when its first and last vertices coincide in
                // X and Y. Otherwise it is not an area and null is returned.
                if (!lw.IsClosed)
                {
                    int vlast = lw.Vertexes.Count - 1;
                    if (lw.Vertexes[0].Location.X != lw.Vertexes[vlast].Location.X || lw.Vertexes[0].Location.Y != lw.Vertexes[vlast].Location.Y) return null;
                }
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                // Z is dropped for lightweight polylines, so the polygon is two-dimensional.
                foreach (LightWeightPolylineVertex lv in lw.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y));
                int v2 = lw.Vertexes.Count - 1;
                // Closes the ring by repeating the first vertex when the last one differs. E.g. a
                // closed square (0,0),(1,0),(1,1),(0,1) gives five coordinates ending at (0,0).
                if (lw.Vertexes[0].Location.X != lw.Vertexes[v2].Location.X || lw.Vertexes[0].Location.Y != lw.Vertexes[v2].Location.Y) lp.Add(new Coordinate(lw.Vertexes[0].Location.X, lw.Vertexes[0].Location.Y));
                try
                {
                    g = new Polygon(new LinearRing(lp.ToArray()));
                }
                catch
                {
                    g = null;
                }
            }
            else if (poly is Polyline)
            {
                Polyline pl = poly as Polyline;
                if (pl.Vertexes == null) return null;
                if (pl.Vertexes.Count < 3) return null;
                if (!pl.IsClosed)
                {
                    int vlast = pl.Vertexes.Count - 1;
                    if (pl.Vertexes[0].Location.X != pl.Vertexes[vlast].Location.X || pl.Vertexes[0].Location.Y != pl.Vertexes[vlast].Location.Y) return null;
                }
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                // As for lightweight polylines, only X and Y are kept.
                foreach (PolylineVertex lv in pl.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y));
                int v2 = pl.Vertexes.Count - 1;
                if (pl.Vertexes[0].Location.X != pl.Vertexes[v2].Location.X || pl.Vertexes[0].Location.Y != pl.Vertexes[v2].Location.Y) lp.Add(new Coordinate(pl.Vertexes[0].Location.X, pl.Vertexes[0].Location.Y));
                // As in the other two branches, an invalid ring is skipped with a null result.
                try
                {
                    g = new Polygon(new LinearRing(lp.ToArray()));
                }
                catch
                {
                    g = null;
                }
            }
            else if (poly is Polyline3d)
            {
                Polyline3d pl3 = poly as Polyline3d;
                if (pl3.Vertexes == null) return null;
                // The IsClosed flag is not consulted for 3D polylines. They are accepted only when
                // their first and last vertices already coincide in X and Y.
                if (pl3.Vertexes.Count < 3) return null;
                int vlast = pl3.Vertexes.Count - 1;
                if (pl3.Vertexes[0].Location.X != pl3.Vertexes[vlast].Location.X || pl3.Vertexes[0].Location.Y != pl3.Vertexes[vlast].Location.Y) return null;
                
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                // Z is kept for 3D polylines, so the ring is three-dimensional.
                foreach (Polyline3dVertex lv in pl3.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y, lv.Location.Z));
                int v2 = pl3.Vertexes.Count - 1;
                if (pl3.Vertexes[0].Location.X != pl3.Vertexes[v2].Location.X || pl3.Vertexes[0].Location.Y != pl3.Vertexes[v2].Location.Y) lp.Add(new Coordinate(pl3.Vertexes[0].Location.X, pl3.Vertexes[0].Location.Y, pl3.Vertexes[v2].Location.Z));
                try
                {
                    // If construction fails the empty catch leaves g null, the same result as the
                    // other branches.
                    g = new Polygon(new LinearRing(lp.ToArray()));
                }
                catch 
                {

                }
            }
            return g;
        }

        /// <summary>
        /// Conversion LWPolyline to LineString
        /// </summary>
        public Geometry ConvertDxfPolyline(IEntityObject poly)
        {
            // Returns null for unsupported entity types, for empty or closed polylines, and for
            // longer ones whose ends meet, since those belong to the polygon level.
            Geometry g = null;

            if (poly is LightWeightPolyline)
            {
                LightWeightPolyline lw = poly as LightWeightPolyline;
                if (lw.Vertexes == null) return null;
                if (lw.Vertexes.Count == 0) return null;
                // Polylines flagged closed are left to ConvertDxfPolygon.
                if (lw.IsClosed) return null;
                // Only polylines with more than three vertices are tested for meeting ends. A
                // three-vertex polyline whose ends coincide can therefore become both a line here
                // and a polygon in ConvertDxfPolygon.
                if (lw.Vertexes.Count > 3)
                {
                    int vlast = lw.Vertexes.Count - 1;
                    if (lw.Vertexes[0].Location.X == lw.Vertexes[vlast].Location.X && lw.Vertexes[0].Location.Y == lw.Vertexes[vlast].Location.Y) return null;
                }
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                foreach (LightWeightPolylineVertex lv in lw.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y));
                // No minimum beyond one vertex is checked here, so a single-vertex polyline
                // reaches the LineString constructor.
                g = new LineString(lp.ToArray());
            }
            else if (poly is Polyline)
            {
                Polyline pl = poly as Polyline;
                if (pl.Vertexes == null) return null;
                if (pl.Vertexes.Count == 0) return null;
                if (pl.IsClosed) return null;
                if (pl.Vertexes.Count > 3)
                {
                    int vlast = pl.Vertexes.Count - 1;
                    if (pl.Vertexes[0].Location.X == pl.Vertexes[vlast].Location.X && pl.Vertexes[0].Location.Y == pl.Vertexes[vlast].Location.Y) return null;
                }
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                foreach (PolylineVertex lv in pl.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y));
                g = new LineString(lp.ToArray());
            }
            else if (poly is Polyline3d)
            {
                Polyline3d pl3 = poly as Polyline3d;
                if (pl3.Vertexes == null) return null;
                if (pl3.Vertexes.Count == 0) return null;
                // 3D polylines are not checked for IsClosed, only for meeting ends when they have
                // more than three vertices.
                if (pl3.Vertexes.Count > 3)
                {
                    int vlast = pl3.Vertexes.Count - 1;
                    if (pl3.Vertexes[0].Location.X == pl3.Vertexes[vlast].Location.X && pl3.Vertexes[0].Location.Y == pl3.Vertexes[vlast].Location.Y) return null;
                }
                
                // Create Coordinates
                List<Coordinate> lp = new List<Coordinate>();
                // Z is kept for 3D polylines.
                foreach (Polyline3dVertex lv in pl3.Vertexes) lp.Add(new Coordinate(lv.Location.X, lv.Location.Y, lv.Location.Z));
                g = new LineString(lp.ToArray());
            }
            return g;
        }

        //  ---------------------------------------------------------------------
        //   C O N V E R T   D X F   P O I N T 
        //  ---------------------------------------------------------------------
        private void ConvertDXF_GeoPoint(DxfGeoLevel dgl, DxfDocument dxf)
        {
            // Points come first and inserts after them on one counter, so UserData matches the row
            // index across both loops.
            int idx = 0;
            DataTable dt = CreateDataTable(dgl.LevelName);
            foreach (IEntityObject en in dxf.Points)
            {
                Point p = en as Point;

                // Points keep their Z coordinate.
                GeoPoint gp = new GeoPoint(new Coordinate(p.Location.X, p.Location.Y, p.Location.Z));
                gp.UserData = idx;
                dgl.Items.Add(gp);
                DataRow r = dt.NewRow();
                r[0]=((DxfObject)en).Handle;
                r[1]=en.Layer.Name;
                r[2]=en.Color.Index;
                dt.Rows.Add(r);
                r.AcceptChanges();

                idx++;
            }
            foreach (IEntityObject en in dxf.Inserts)
            {
                Insert p = en as Insert;

                // A block insert is represented only by its insertion point, Z included.
                GeoPoint gp = new GeoPoint(new Coordinate(p.InsertionPoint.X, p.InsertionPoint.Y, p.InsertionPoint.Z));
                gp.UserData = idx;
                dgl.Items.Add(gp);
                DataRow r = dt.NewRow();
                r[0] = ((DxfObject)en).Handle;
                r[1]=en.Layer.Name;
                r[2] = en.Layer.Color.Index;        // Qui è corretto perchè è un blocco grafico
                dt.Rows.Add(r);
                r.AcceptChanges();

                idx++;
            }
            dgl.GeoDataReader = new DxfGeoDataReader(dt);
        }
        /// <summary>
        /// Each text becomes a point at its base point. Only X and Y are used, so Z is dropped.
        /// </summary>
        private void ConvertDXF_Text(DxfGeoLevel dgl, DxfDocument dxf)
        {
            int idx = 0;
            DataTable dt = CreateDataTableText(dgl.LevelName);
            foreach (IEntityObject en in dxf.Texts)
            {
                Text p =  en as Text;
                GeoPoint gp = new GeoPoint(new Coordinate(p.BasePoint.X, p.BasePoint.Y));
                gp.UserData = idx;

                dgl.Items.Add(gp);
                DataRow r = dt.NewRow();
                r[0] = ((DxfObject)en).Handle;
                r[1] = en.Layer.Name;
                r[2] = en.Color.Index;
                // The text string and rotation fill the two extra columns that CreateDataTableText
                // adds at positions 3 and 4.
                r[3]=p.Value;
                r[4] = p.Rotation;
                dt.Rows.Add(r);
                r.AcceptChanges();
                idx++;
            }
            dgl.GeoDataReader = new DxfGeoDataReader(dt);
        }

        private DataTable CreateDataTable(string tablename)
        {
            // The table is named after the level, e.g. "roads.dxf(P)", with invariant-culture
            // locale.
            DataTable dt = new DataTable(tablename);
            dt.Locale = CultureInfo.InvariantCulture;
            DataColumnCollection dcc = dt.Columns;
            // The column positions 0 to 2 are what the converters write by index. Reordering these
            // columns would misplace every value.
            dcc.Add(new DataColumn("HANDLE", typeof(string)));
            dcc.Add(new DataColumn("LAYER", typeof(string)));
            // Color indexes are written into a short column, so DataRow converts them on
            // assignment.
            dcc.Add(new DataColumn("COLOR", typeof(short)));

            return dt;
        }

        private DataTable CreateDataTableText(string tablename)
        {
            // Same first three columns as CreateDataTable, so text rows share handle, layer and
            // color positions with the other levels.
            DataTable dt = new DataTable(tablename);
            dt.Locale = CultureInfo.InvariantCulture;
            DataColumnCollection dcc = dt.Columns;
            dcc.Add(new DataColumn("HANDLE", typeof(string)));
            dcc.Add(new DataColumn("LAYER", typeof(string)));
            dcc.Add(new DataColumn("COLOR", typeof(short)));
            // TEXT and ANGLE must stay at positions 3 and 4 to match the writes in
            // ConvertDXF_Text.
            dcc.Add(new DataColumn("TEXT", typeof(string)));
            dcc.Add(new DataColumn("ANGLE", typeof(double)));
           
            return dt;
        }
    }
}
