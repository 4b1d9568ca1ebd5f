/*
 * Records, on a property, the database column it maps to: its name, a type given as free text, and
 * an optional size, number of decimal places and nullability. Each constructor sets a different
 * subset of these values. Everything is read back through get-only properties, so the values are
 * fixed once the attribute is built.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    [AttributeUsage(AttributeTargets.Property)]
    public class DBFieldAttribute: Attribute
    {
        private string mFieldName;
        private string mFieldType;

        /// <summary>
        /// -1 marks size and decimals as not given, and only the constructors that take fieldsize
        /// or fielddecimal overwrite it; for example ("Code","VARCHAR",10) leaves FieldDecimal at
        /// -1.
        /// </summary>
        private int mFieldSize = -1;
        private int mFieldDecimal = -1;
        /// <summary>
        /// Columns count as nullable unless a constructor that takes a nullable argument is used.
        /// </summary>
        private bool mNullable = true;




        /// <summary>
        /// Sets only the name and type, so size and decimals stay -1 and Nullable stays true.
        /// </summary>
        public DBFieldAttribute(string fieldName,string fieldType)
        {
            mFieldName = fieldName;
            mFieldType = fieldType;
        }

        public DBFieldAttribute(string fieldName, string fieldType,bool nullable)
        {
            mFieldName = fieldName;
            mNullable = nullable;
            mFieldType = fieldType;
        }

        public DBFieldAttribute(string fieldName, string fieldType, bool nullable,int fieldsize,int fielddecimal)
        {
            mFieldName = fieldName;
            mFieldSize = fieldsize;
            mFieldDecimal = fielddecimal;
            mNullable = nullable;
            mFieldType = fieldType;
        }

        /// <summary>
        /// Sets size and decimals but leaves Nullable at its default of true.
        /// </summary>
        public DBFieldAttribute(string fieldName, string fieldType, int fieldsize, int fielddecimal)
        {
            mFieldName = fieldName;
            mFieldSize = fieldsize;
            mFieldDecimal = fielddecimal;
            mFieldType = fieldType;
        }

        public DBFieldAttribute(string fieldName, string fieldType, int fieldsize)
        {
            mFieldName = fieldName;
            mFieldSize = fieldsize;
            mFieldType = fieldType;
        }

        public DBFieldAttribute(string fieldName, string fieldType, bool nullable, int fieldsize)
        {
            mFieldName = fieldName;
            mFieldSize = fieldsize;
            mNullable = nullable;
            mFieldType = fieldType;
        }

        public string FieldName
        {
            get
            {
                return mFieldName;
            }
        }


        public string FieldType
        {
            get
            {
                return mFieldType;
            }
        }




        public int FieldSize
        {
            get
            {
                return mFieldSize;
            }
        }

        public int FieldDecimal
        {
            get
            {
                return mFieldDecimal;
            }
        }

        public bool Nullable
        {
            get
            {
                return mNullable;
            }
        }
    }
}
