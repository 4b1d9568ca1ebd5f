/*
 * Photo stores one photo as a database-mapped entity: the raw bytes in ImageData are the stored
 * form, and IMAGE decodes them on first read and caches the result. Assigning ImageData drops that
 * cache, so the next read decodes the new bytes. Coordinate turns X and Y into a map point, with
 * both at zero meaning no position. ImportImage asks the user for image files and appends one new
 * Photo per file to the caller's list, linked to the given id and type name; nothing is written to
 * the database there.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Xml.Serialization;
using it.Soldevia.FX.Attributes.DBAttribute;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.TORRITRA
{
    /// <summary>
    /// Fotografia collegata a un'entità (IdLink della classe ClassLink), tabella TORRITRA_PHOTOS.
    /// X e Y sono le coordinate di mappa, Latitudine e Longitudine quelle geografiche; zero indica
    /// una posizione non nota.
    /// </summary>
    [DBTable("TORRITRA_PHOTOS", "ID")]
    public class Photo : DalItemBase
    {
        private string mId;
        private string mIdLink;
        private string mClassLink;
        private string mNote;
        private DateTime mData;
        /// <summary>
        /// Raw image bytes, the only form that is persisted; mIMAGE is derived from it.
        /// </summary>
        private byte[] mImage;
        private double mX;
        private double mY;
        private double mLatitudine;
        private double mLongitudine;
        /// <summary>
        /// Decoded image cache: null until IMAGE is first read, and reset whenever ImageData is
        /// assigned.
        /// </summary>
        private Image mIMAGE;

        public Photo()
        {
        }

        #region Properties
        [DBField("ID", "String", false, 32)]
        public string Id
        {
            get { return mId; }
            set { SetField(ref mId, value, "Id"); }
        }

        [DBField("ID_LINK", "String", true, 32)]
        public string IdLink
        {
            get { return mIdLink; }
            set { SetField(ref mIdLink, value, "IdLink"); }
        }

        [DBField("CLASS_LINK", "String", true, 255)]
        public string ClassLink
        {
            get { return mClassLink; }
            set { SetField(ref mClassLink, value, "ClassLink"); }
        }

        [DBField("NOTE", "String", true, 2000)]
        public string Note
        {
            get { return mNote; }
            set { SetField(ref mNote, value, "Note"); }
        }

        [DBField("DATA", "DateTime", true)]
        public DateTime Data
        {
            get { return mData; }
            set { SetField(ref mData, value, "Data"); }
        }

        /// <summary>
        /// Bytes dell'immagine
        /// </summary>
        [DBField("IMAGE", "Blob", true)]
        public byte[] ImageData
        {
            get { return mImage; }
            set
            {
                SetField(ref mImage, value, "ImageData");
                // Without this reset IMAGE would keep returning the picture decoded from the
                // previous bytes.
                mIMAGE = null;
            }
        }

        [DBField("X", "Double", true)]
        public double X
        {
            get { return mX; }
            set { SetField(ref mX, value, "X"); }
        }

        [DBField("Y", "Double", true)]
        public double Y
        {
            get { return mY; }
            set { SetField(ref mY, value, "Y"); }
        }

        [DBField("LATITUDINE", "Double", true)]
        public double Latitudine
        {
            get { return mLatitudine; }
            set { SetField(ref mLatitudine, value, "Latitudine"); }
        }

        [DBField("LONGITUDINE", "Double", true)]
        public double Longitudine
        {
            get { return mLongitudine; }
            set { SetField(ref mLongitudine, value, "Longitudine"); }
        }

        /// <summary>
        /// Posizione di mappa, null quando X e Y sono zero
        /// </summary>
        [XmlIgnore]
        public Coordinate Coordinate
        {
            get
            {
                // Only both at zero counts as unknown; a single zero still yields a point, e.g.
                // X=0, Y=5 gives (0, 5).
                if (mX == 0 && mY == 0) return null;
                return new Coordinate(mX, mY);
            }
        }

        /// <summary>
        /// Immagine decodificata dai bytes
        /// </summary>
        [XmlIgnore]
        public Image IMAGE
        {
            get
            {
                // Decodes at most once per byte array, and returns null when there are no bytes.
                // The MemoryStream is left open because Image.FromStream needs its stream for the
                // image's lifetime. Bytes that are not a valid image make FromStream throw.
                if (mIMAGE == null && mImage != null)
                    mIMAGE = Image.FromStream(new MemoryStream(mImage));
                return mIMAGE;
            }
        }
        #endregion

        /// <summary>
        /// Chiede all'utente i file immagine e aggiunge a photos una foto, da salvare, per ognuno
        /// </summary>
        public static void ImportImage(List<Photo> photos, string idLink, Type classLink)
        {
            OpenFileDialog dlg = new OpenFileDialog();
            dlg.Multiselect = true;
            dlg.Filter = "Immagini|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif";
            // Cancelling returns with the list unchanged.
            if (dlg.ShowDialog() != DialogResult.OK) return;
            foreach (string file in dlg.FileNames)
            {
                Photo p = new Photo();
                p.IdLink = idLink;
                // Stores the type's full name, e.g. type Tower in namespace A.B gives "A.B.Tower";
                // a null type leaves ClassLink null.
                p.ClassLink = (classLink == null) ? null : classLink.FullName;
                // Reads the whole file into memory; if a read fails, the exception propagates and
                // photos already added for earlier files stay in the list.
                p.ImageData = File.ReadAllBytes(file);
                // The date is the file's last write time, not the time of import.
                p.Data = File.GetLastWriteTime(file);
                // The note defaults to the file name without extension, e.g. "IMG_01.jpg" gives
                // "IMG_01", and LabelEntity shows it.
                p.Note = Path.GetFileNameWithoutExtension(file);
                // Only flags the item; saving is up to whoever owns the list.
                p.EditEntity = true;
                photos.Add(p);
            }
        }

        public override string ClassDescription
        {
            get { return "Fotografia"; }
        }

        public override string LabelEntity
        {
            // For imported photos this is the file name, until the note is edited.
            get { return mNote; }
        }
    }
}
