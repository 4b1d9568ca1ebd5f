/*
 * Parses an ASCII DXF file as a stream of two-line pairs: a group code, then a value. Load walks
 * the sections, sends TABLES to ReadTables and ENTITIES to ReadEntities, and skips every other
 * section. All readers share one cursor, the current pair held in mCode and mValue. Each reader
 * starts on a pair and returns with the cursor on the next code-0 pair without consuming it, which
 * is how the calling loop recognises the next record or ENDSEC. Layers are looked up by name, so
 * entities and LAYER records with the same name share one Layer instance.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

using it.Soldevia.FX.DAL.CadFile.Dxf.Entities;
using it.Soldevia.FX.DAL.CadFile.Dxf.Tables;

namespace it.Soldevia.FX.DAL.CadFile.Dxf
{
    /// <summary>
    /// An ASCII DXF drawing: its layers and the entities of its ENTITIES section (points, lines,
    /// polylines, block inserts and texts). Other entities and the blocks' contents are skipped.
    /// </summary>
    public class DxfDocument
    {
        #region declarations
        /// <summary>
        /// Filled by Load. A second Load clears these same list instances, so any reference kept to
        /// them sees them emptied.
        /// </summary>
        public List<Layer> Layers = new List<Layer>();
        public List<Point> Points = new List<Point>();
        public List<Line> Lines = new List<Line>();
        public List<IPolyline> Polylines = new List<IPolyline>();
        public List<Insert> Inserts = new List<Insert>();
        public List<Text> Texts = new List<Text>();

        /// <summary>
        /// Valid only while Load runs: it is disposed and set to null when Load ends, so the
        /// tokenizer and readers work only when called from Load.
        /// </summary>
        private StreamReader mReader;
        /// <summary>
        /// The current pair. Reader methods test these fields instead of taking parameters, so the
        /// order of NextPair calls decides what each one sees.
        /// </summary>
        private int mCode;
        private string mValue;
        #endregion

        /// <summary>
        /// Reads the drawing, replacing what the document held.
        /// </summary>
        public void Load(string path)
        {
            Layers.Clear();
            Points.Clear();
            Lines.Clear();
            Polylines.Clear();
            Inserts.Clear();
            Texts.Clear();

            using (mReader = new StreamReader(path))
            {
                // Primes the cursor. The loop then acts only on code-0 SECTION markers and steps
                // over every other pair one at a time.
                NextPair();
                while (!(mCode == 0 && mValue == "EOF"))
                {
                    if (mCode == 0 && mValue == "SECTION")
                    {
                        // The pair after SECTION carries the section name. The second NextPair
                        // moves onto the section's first record, where the section readers expect
                        // to start.
                        NextPair();
                        string section = mValue;
                        NextPair();
                        if (section == "TABLES")
                            ReadTables();
                        else if (section == "ENTITIES")
                            ReadEntities();
                        else
                            SkipToEndSection();
                    }
                    // Section readers stop on ENDSEC without consuming it, and this call steps
                    // past it. Once the reader is exhausted, NextPair keeps producing the EOF
                    // pair, so the loop still ends.
                    NextPair();
                }
            }
            mReader = null;
        }

        #region Tokenizer
        /// <summary>
        /// Reads the next group code and its value. A file that ends without EOF ends as if it were there.
        /// </summary>
        private void NextPair()
        {
            // Both lines are read before the check, so a file that ends after a lone code line
            // also counts as EOF.
            string code = mReader.ReadLine();
            string value = mReader.ReadLine();
            if (code == null || value == null)
            {
                mCode = 0;
                mValue = "EOF";
                return;
            }
            // Trimming lets padded codes such as "  10" parse as 10.
            if (!int.TryParse(code.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out mCode))
                throw new FormatException("Codice di gruppo non valido: " + code);
            // Code 1 holds text content and is kept untrimmed, so the leading and trailing blanks
            // of a TEXT value survive. Every other value is trimmed before it is compared with
            // names such as SECTION or ENDSEC.
            mValue = mCode == 1 ? value : value.Trim();
        }

        private double ValueDouble
        {
            // With the invariant culture, "1.5" reads as one and a half whatever the machine's
            // decimal separator. A non-numeric value throws FormatException.
            get { return double.Parse(mValue, NumberStyles.Float, CultureInfo.InvariantCulture); }
        }

        private int ValueInt
        {
            get { return int.Parse(mValue, NumberStyles.Integer, CultureInfo.InvariantCulture); }
        }

        private void SkipToEndSection()
        {
            // Leaves the cursor on ENDSEC or EOF for Load to step over.
            while (!(mCode == 0 && (mValue == "ENDSEC" || mValue == "EOF")))
                NextPair();
        }
        #endregion

        #region Tables
        private void ReadTables()
        {
            // Only entry records (code 0 LAYER) are read. A table header such as "0 TABLE / 2
            // LAYER" carries LAYER under code 2, so it is stepped over like any other pair.
            while (!(mCode == 0 && (mValue == "ENDSEC" || mValue == "EOF")))
            {
                if (mCode == 0 && mValue == "LAYER")
                {
                    NextPair();
                    string name = null;
                    // A record without group 62 keeps 7, the same colour a new Layer starts with.
                    // For a group 62 of -5, the colour becomes 5.
                    short color = 7;
                    // Stops on the next record's code 0 without consuming it, so the outer loop
                    // sees that record.
                    while (mCode != 0)
                    {
                        if (mCode == 2) name = mValue;
                        else if (mCode == 62) color = (short)Math.Abs(ValueInt);   // negative = layer off
                        NextPair();
                    }
                    // A record without group 2 is dropped. An existing layer whose name differs
                    // only in case gets this record's colour.
                    if (name != null)
                        GetLayer(name).Color = new AciColor(color);
                }
                else
                    NextPair();
            }
        }

        private Layer GetLayer(string name)
        {
            // Names match ignoring case, so "Walls" and "WALLS" share one Layer, which keeps the
            // spelling seen first. A missing name is created with colour 7 and appended to Layers,
            // including names that entities use but the table lacks.
            Layer layer = Layers.Find(l => string.Equals(l.Name, name, StringComparison.OrdinalIgnoreCase));
            if (layer == null)
            {
                layer = new Layer(name);
                Layers.Add(layer);
            }
            return layer;
        }
        #endregion

        #region Entities
        private void ReadEntities()
        {
            while (!(mCode == 0 && (mValue == "ENDSEC" || mValue == "EOF")))
            {
                // Each reader leaves the cursor on a code 0, so on every pass mValue is an entity
                // type, ENDSEC or EOF.
                switch (mValue)
                {
                    case "POINT": Points.Add(ReadPoint()); break;
                    case "LINE": Lines.Add(ReadLine()); break;
                    case "LWPOLYLINE": Polylines.Add(ReadLightWeightPolyline()); break;
                    // ReadPolyline also consumes the VERTEX and SEQEND records that follow. A null
                    // result, a mesh, is not added.
                    case "POLYLINE":
                        IPolyline pl = ReadPolyline();
                        if (pl != null) Polylines.Add(pl);
                        break;
                    case "INSERT": Inserts.Add(ReadInsert()); break;
                    case "TEXT": Texts.Add(ReadText()); break;
                    // Unknown entities are skipped up to the next code 0. This includes ATTRIB and
                    // SEQEND records that follow an INSERT.
                    default:
                        NextPair();
                        while (mCode != 0) NextPair();
                        break;
                }
            }
        }

        /// <summary>
        /// Reads the groups common to every entity (handle, layer, colour); returns false for any other.
        /// </summary>
        private bool ReadCommon(EntityObject en)
        {
            // The caller ignores codes for which this returns true. An entity's colour keeps its
            // sign, unlike a layer's colour in ReadTables.
            switch (mCode)
            {
                case 5: en.Handle = mValue; return true;
                case 8: en.Layer = GetLayer(mValue); return true;
                case 62: en.Color = new AciColor((short)ValueInt); return true;
            }
            return false;
        }

        private void EndEntity(EntityObject en)
        {
            // When the groups are absent, the defaults are layer "0" and colour by layer (256).
            if (en.Layer == null) en.Layer = GetLayer("0");
            if (en.Color == null) en.Color = new AciColor(AciColor.ByLayerIndex);
        }

        /// <summary>
        /// axis 0, 1, 2 = X, Y, Z (group codes 1x, 2x, 3x).
        /// </summary>
        private static void SetCoord(Vector3 v, int axis, double value)
        {
            switch (axis)
            {
                case 0: v.X = value; break;
                case 1: v.Y = value; break;
                case 2: v.Z = value; break;
            }
        }

        private Point ReadPoint()
        {
            Point en = new Point();
            NextPair();
            while (mCode != 0)
            {
                // mCode / 10 - 1 turns 10, 20 and 30 into axes 0, 1 and 2. Integer division maps
                // 11, 21 and 31 the same way in ReadLine, because 11 / 10 is 1.
                if (!ReadCommon(en) && (mCode == 10 || mCode == 20 || mCode == 30))
                    SetCoord(en.Location, mCode / 10 - 1, ValueDouble);
                NextPair();
            }
            EndEntity(en);
            return en;
        }

        private Line ReadLine()
        {
            Line en = new Line();
            NextPair();
            while (mCode != 0)
            {
                if (!ReadCommon(en))
                {
                    if (mCode == 10 || mCode == 20 || mCode == 30)
                        SetCoord(en.StartPoint, mCode / 10 - 1, ValueDouble);
                    else if (mCode == 11 || mCode == 21 || mCode == 31)
                        SetCoord(en.EndPoint, mCode / 10 - 1, ValueDouble);
                }
                NextPair();
            }
            EndEntity(en);
            return en;
        }

        private LightWeightPolyline ReadLightWeightPolyline()
        {
            LightWeightPolyline en = new LightWeightPolyline();
            LightWeightPolylineVertex v = null;
            NextPair();
            while (mCode != 0)
            {
                if (!ReadCommon(en))
                {
                    switch (mCode)
                    {
                        // Bit 1 of the flags marks a closed polyline: flags 129 (128 + 1) give
                        // IsClosed true.
                        case 70: en.IsClosed = (ValueInt & 1) != 0; break;
                        // Each 10 begins a new vertex, and the following 20 sets that vertex's Y,
                        // so vertices depend on the 10-then-20 order. Only X and Y are read.
                        case 10:
                            v = new LightWeightPolylineVertex();
                            v.Location.X = ValueDouble;
                            en.Vertexes.Add(v);
                            break;
                        case 20: v.Location.Y = ValueDouble; break;
                    }
                }
                NextPair();
            }
            EndEntity(en);
            return en;
        }

        /// <summary>
        /// POLYLINE, its VERTEX entities and SEQEND. Meshes (flags 16, 64) give null.
        /// </summary>
        private IPolyline ReadPolyline()
        {
            Polyline pl = new Polyline();
            // Bit 1 of the header flags means closed and 8 means 3D. Bits 16 and 64 mark meshes,
            // and these bits choose the result at the end.
            int flags = 0;
            NextPair();
            while (mCode != 0)
            {
                // The header groups end at the first VERTEX or SEQEND record.
                if (!ReadCommon(pl) && mCode == 70) flags = ValueInt;
                NextPair();
            }
            // Defaults are applied before the copy below, so the 3D polyline also gets layer "0"
            // and colour 256 when the groups are absent.
            EndEntity(pl);
            pl.IsClosed = (flags & 1) != 0;

            // Vertices go into both a 2D and a 3D polyline, because only the flags at the end
            // decide which one is returned.
            Polyline3d pl3 = new Polyline3d();
            pl3.Handle = pl.Handle;
            pl3.Layer = pl.Layer;
            pl3.Color = pl.Color;
            while (mValue == "VERTEX")
            {
                Vector3 location = new Vector3();
                int vflags = 0;
                NextPair();
                // A vertex's own handle, layer and colour are not read, only its coordinates and
                // its flags.
                while (mCode != 0)
                {
                    if (mCode == 10 || mCode == 20 || mCode == 30)
                        SetCoord(location, mCode / 10 - 1, ValueDouble);
                    else if (mCode == 70)
                        vflags = ValueInt;
                    NextPair();
                }
                // 16 = spline frame control point, not on the drawn line
                if ((vflags & 16) != 0) continue;
                // A skipped vertex has already had its groups consumed, so the loop resumes on the
                // next record. The 2D vertex copies X and Y, while the 3D vertex keeps the Vector3
                // itself, Z included.
                PolylineVertex v = new PolylineVertex();
                v.Location.X = location.X;
                v.Location.Y = location.Y;
                pl.Vertexes.Add(v);
                Polyline3dVertex v3 = new Polyline3dVertex();
                v3.Location = location;
                pl3.Vertexes.Add(v3);
            }
            // The groups of SEQEND are skipped so that ReadEntities resumes on the next entity.
            if (mValue == "SEQEND")
            {
                NextPair();
                while (mCode != 0) NextPair();
            }

            // The whole sequence is consumed even when null is returned, which keeps ReadEntities
            // aligned. For example, flags 9 (8 + 1) return the 3D polyline, and flags 1 return a
            // closed 2D polyline.
            if ((flags & (16 | 64)) != 0) return null;
            if ((flags & 8) != 0) return pl3;
            return pl;
        }

        private Insert ReadInsert()
        {
            Insert en = new Insert();
            NextPair();
            while (mCode != 0)
            {
                if (!ReadCommon(en))
                {
                    // Group 2 is the name of the referenced block. The block's contents are not
                    // read.
                    if (mCode == 2)
                        en.BlockName = mValue;
                    else if (mCode == 10 || mCode == 20 || mCode == 30)
                        SetCoord(en.InsertionPoint, mCode / 10 - 1, ValueDouble);
                }
                NextPair();
            }
            EndEntity(en);
            return en;
        }

        private Text ReadText()
        {
            Text en = new Text();
            NextPair();
            while (mCode != 0)
            {
                if (!ReadCommon(en))
                {
                    switch (mCode)
                    {
                        // The text keeps its blanks, because NextPair does not trim code 1.
                        case 1: en.Value = mValue; break;
                        case 50: en.Rotation = ValueDouble; break;
                        case 10:
                        case 20:
                        case 30:
                            SetCoord(en.BasePoint, mCode / 10 - 1, ValueDouble);
                            break;
                    }
                }
                NextPair();
            }
            EndEntity(en);
            return en;
        }
        #endregion
    }
}
