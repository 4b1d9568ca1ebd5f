/*
 * Holds one filmstrip entry made of an image, its description text and an integer id.
 * ThmPhotoGallery.NO_SELECTION_ID marks an entry with no id. The parameterless and two-argument
 * constructors start with that marker, while the Id setter and the three-argument constructor
 * reject it, so an assigned id can never be set back to the marker.
 */
using System;
using System.Drawing;

namespace it.Soldevia.FX.Windows.Forms
{
    public class FilmstripImage
    {
        // Data members.
        private int id;
        private Image image;
        private string description;

        // Properties.
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                // Passing the marker throws ArgumentOutOfRangeException and leaves the current id
                // unchanged.
                if (ThmPhotoGallery.NO_SELECTION_ID == value)
                {
                    throw new ArgumentOutOfRangeException();
                }

                id = value;
            }
        }

        public Image Image
        {
            get
            {
                return image;
            }
            set
            {
                image = value;
            }
        }

        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

        // Constructors.
        public FilmstripImage()
        {
            id = ThmPhotoGallery.NO_SELECTION_ID;
            image = null;
            // The description starts empty rather than null, while the image stays null until it
            // is set.
            description = string.Empty;
        }

        public FilmstripImage(Image imageValue,
                              string descriptionValue)
        {
            // The id stays at the marker until a valid value is assigned through Id.
            id = ThmPhotoGallery.NO_SELECTION_ID;
            image = imageValue;
            description = descriptionValue;
        }

        public FilmstripImage(int idValue,
                              Image imageValue,
                              string descriptionValue)
        {
            // This check matches the one in the Id setter.
            if (ThmPhotoGallery.NO_SELECTION_ID == idValue)
            {
                throw new ArgumentOutOfRangeException();
            }

            id = idValue;
            image = imageValue;
            description = descriptionValue;
        }
    }
}
