using System;
using System.Data;
using System.Reflection;

namespace it.Soldevia.FX.DAL
{
    /// <summary>
    /// A mapped property with its column name and index (reader ordinal or parameter position,
    /// -1 when absent) and, for linked properties, the command that reads the linked rows.
    /// </summary>
    public class MapProperty
    {
        private PropertyInfo mProperty;
        private string mFieldName;
        private int mFieldIndex;
        private IDbCommand mCommandLink;

        public MapProperty(PropertyInfo property, string fieldName, int fieldIndex, IDbCommand commandLink)
        {
            mProperty = property;
            mFieldName = fieldName;
            mFieldIndex = fieldIndex;
            mCommandLink = commandLink;
        }

        public PropertyInfo Property
        {
            get { return mProperty; }
        }

        public string FieldName
        {
            get { return mFieldName; }
        }

        public int FieldIndex
        {
            get { return mFieldIndex; }
        }

        public IDbCommand CommandLink
        {
            get { return mCommandLink; }
        }

        /// <summary>
        /// Copies the current row's column into the property; for a link the column value becomes
        /// the link command's parameter instead (null when the column is absent or DBNull).
        /// </summary>
        public void SetValue(object item, IDataReader rdr, DBConversion conv)
        {
            object value = null;
            if (mFieldIndex != -1 && !rdr.IsDBNull(mFieldIndex))
                value = rdr.GetValue(mFieldIndex);

            if (mCommandLink != null)
            {
                ((IDataParameter)mCommandLink.Parameters[0]).Value = value;
                return;
            }
            if (value == null) return;

            object converted = conv.ConvertValue(value, mProperty.PropertyType);
            if (converted != null || !mProperty.PropertyType.IsValueType)
                mProperty.SetValue(item, converted, null);
        }
    }
}
