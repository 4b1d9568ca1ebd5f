/*
 * Attaches a single column name to a property; the constructor sets the value once and it is only
 * read afterwards.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DBFieldXYAttribute : Attribute
    {
        private string mFieldName;

        public DBFieldXYAttribute(string fieldName)
        {
            mFieldName = fieldName;
        }

        public string FieldName
        {
            get
            {
                return mFieldName;
            }
        }
    }
}
