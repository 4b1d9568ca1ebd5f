/*
 * Carries display metadata for a property: a title, a longer description and a width, all optional
 * and readable only through getters.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DBFieldDescriptionAttribute: Attribute
    {
        /// <summary>
        /// Width stays 0 unless the three-argument constructor is used.
        /// </summary>
        private int mWidth;
        /// <summary>
        /// Title and description start as empty strings, so a reader gets "" rather than null when
        /// a constructor leaves them out.
        /// </summary>
        private string mDescription="";
        private string mTitle="";

        public DBFieldDescriptionAttribute()
	    {
	    }

        public DBFieldDescriptionAttribute(string title)
        {
            mTitle = title;
        }

        public DBFieldDescriptionAttribute(string title, string description)
		{
            mDescription = description;
            mTitle = title;
        }

        public DBFieldDescriptionAttribute(string title, string description, int width)
        {
            mDescription = description;
            mTitle = title;
            mWidth = width;
        }

        public string Description
        {
            get
            {
                return mDescription;
            }
        }

        public string Title
        {
            get
            {
                return mTitle;
            }
        }

        public int Width
        {
            get
            {
                return mWidth;
            }
        }
    }
}
