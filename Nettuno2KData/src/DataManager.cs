/*
 * Keeps shared reference data in static fields, each loaded on first access and then reused: a
 * menu stream, coordinate systems and place names from embedded resources, and favorite WMS
 * connections from an XML file in the assembly's folder. Every list property fills its backing
 * field once, so later reads return the same list object. Load errors are swallowed, which can
 * leave a list empty or partly filled. AddFavoriteWMS merges a connection into the favorites and
 * persists them through SaveFavoritesWMS, and the lookup methods search the cached lists.
 */
using System;
using it.Soldevia.FX.TORRITRA.GIS;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using System.Reflection;

namespace Nettuno2K.Data
{
    public static class DataManager
    {
        static List<Connection> mFavoritesWMS;

        static List<CoordinateSystem> mCoordinateSystems;

        /// <summary>
        /// Returns the embedded menu resource stream, or null if the lookup throws; the caller owns
        /// the returned stream and should dispose it.
        /// </summary>
        public static Stream MenuXML()
        {
            Stream s = null;
            try 
            {
                s = typeof(DataManager).Assembly.GetManifestResourceStream("Nettuno2K.Data.Menu.xml");
            } catch {}; //non faccio nulla
            return s;
        }

        public static List<Connection> FavoritesWMS 
        {
            get
            {
                // The file is read only on the first call; if it is absent or fails to
                // deserialize, the cached list stays empty.
                if (mFavoritesWMS == null)
                {
                    mFavoritesWMS = new List<Connection>();
                    FileInfo f = new FileInfo(Assembly.GetAssembly(typeof(DataManager)).Location);
                    String fullpath = Path.Combine(f.DirectoryName, "FavoritesWMS.xml");
                    if (File.Exists(fullpath))
                    {
                        TextReader r = new StreamReader(fullpath);
                        try
                        {
                            XmlSerializer x = new XmlSerializer(typeof(List<Connection>));
                            mFavoritesWMS = (List<Connection>) x.Deserialize(r);
                        }
                        catch { } //non faccio nulla
                        // The reader is closed outside the try, which still works after a failure
                        // because the catch swallows the exception.
                        r.Close();
                    }
                }
                return mFavoritesWMS;
            }
        }

        /// <summary>
        /// Entries are checked in order, and the first one whose connection string or description
        /// matches is updated. For example, with A(desc "x", cs "1") and B(desc "y", cs "2"),
        /// adding (desc "y", cs "1") renames A to "y". With no match, the connection is appended.
        /// </summary>
        public static void AddFavoriteWMS(Connection c)
        {
            // Reading the property forces the lazy load, so the loop below works on the loaded
            // list.
            if (FavoritesWMS == null) return;
            foreach (Connection a in mFavoritesWMS)
            {
                if (a.ConnectionString == c.ConnectionString)
                {
                    a.Description = c.Description;
                    SaveFavoritesWMS();
                    return;
                }
                else if (a.Description == c.Description)
                {
                    a.ConnectionString = c.ConnectionString;
                    SaveFavoritesWMS();
                    return;
                }
            }
            mFavoritesWMS.Add(c);
            SaveFavoritesWMS();
        }

        public static void SaveFavoritesWMS()
        {
            // Nothing is written for a null or empty list, so an existing file keeps its previous
            // contents.
            if (mFavoritesWMS==null) return;
            if (mFavoritesWMS.Count==0) return;
            FileInfo f = new FileInfo(Assembly.GetAssembly(typeof(DataManager)).Location);
            String fullpath = Path.Combine(f.DirectoryName, "FavoritesWMS.xml");
            // The old file is deleted and the whole list is serialized afresh.
            if (File.Exists(fullpath))
                File.Delete(fullpath);
            TextWriter r = new StreamWriter(fullpath);
            XmlSerializer x = new XmlSerializer(typeof(List<Connection>));
            x.Serialize(r, mFavoritesWMS);
            r.Close();
        }

        public static List<CoordinateSystem> CoordinateSystems
        {
            get
            {
                if (mCoordinateSystems == null)
                {
                    mCoordinateSystems = new List<CoordinateSystem>();
                    Stream s = typeof(DataManager).Assembly.GetManifestResourceStream("Nettuno2K.Data.CoordinateSystems.xml");
                    TextReader r = new StreamReader(s);
                    try
                    {
                        XmlSerializer x = new XmlSerializer(typeof(List<CoordinateSystem>));
                        mCoordinateSystems = (List<CoordinateSystem>)x.Deserialize(r);
                    }
                    catch { }; //non faccio nulla
                    r.Close();
                }
                return mCoordinateSystems;
            }
        }

        /// <summary>
        /// Does a linear scan that returns the first system whose AuthoritySRID equals srid, or
        /// null if none does.
        /// </summary>
        public static CoordinateSystem FindCoordinateSystem(int srid)
        {
            foreach (CoordinateSystem c in CoordinateSystems)
            {
                if (c.AuthoritySRID == srid) return c;
            }
            return null;
        }

        static List<GeoName> mGeoNames;

        public static List<GeoName> GeoNames 
        {
            get 
            {
                if (mGeoNames==null)
                {
                    mGeoNames = new List<GeoName>();

                    Stream s = typeof(DataManager).Assembly.GetManifestResourceStream("Nettuno2K.Data.GeoNames.txt");
                    TextReader r = new StreamReader(s);
                    try
                    {
                        // Each text line becomes one GeoName; if a line throws, reading stops and
                        // the names read so far are kept.
                        String riga = r.ReadLine();
                        while (riga != null)
                        {
                            GeoName p = new GeoName(riga);
                            mGeoNames.Add(p);
                            riga = r.ReadLine();
                        }
                    }
                    catch {} //non faccio nulla
                    r.Close();

                    // Sorting once here means every search result comes back in name order.
                    mGeoNames.Sort(GeoName.CompareByName);
                }
                return mGeoNames;
            }
        }

        public static void FindGeoNames(System.Collections.IList lista, String nameFilter)
        {
            // Names are uppercased but the filter is not, so it must already be uppercase to
            // match. Results are appended without clearing the list.
            List<GeoName> risultati = GeoNames.FindAll(obj => (obj.AsciiName.ToUpper().Contains(nameFilter)));
            foreach (GeoName p in risultati)
                lista.Add(p);
        }

    }
}
