/*
 * Marks a class with the table it maps to, one or two key columns, and how new key values are
 * produced. The strategy is an enum value. For custom strategies, a method can be bound by type
 * and name at construction or assigned later through the settable FieldKeyGenerator property. That
 * method is then called with the item, this attribute and a data provider passed as object.
 */
using System;

namespace it.Soldevia.FX.Attributes.DBAttribute
{
    /// <summary>
    /// A key generator receives the item, its table attribute and a provider typed as object, and
    /// returns the new key value.
    /// </summary>
    public delegate object FieldKeyGeneratorDelegate(object item, DBTableAttribute dbt, object DataProvider);

    [AttributeUsage(AttributeTargets.Class)]
    public class DBTableAttribute : Attribute
    {
        private FieldKeyGeneratorDelegate mFieldKeyGenerator;
        private string mTableName;
        private string mFieldKey;
        private string mFieldKey2;
        /// <summary>
        /// The two-argument constructor leaves this unset, so it holds the enum's first member,
        /// String23Bit.
        /// </summary>
        private FieldKeyGeneratorType mGeneratorType;

        public DBTableAttribute(string tableName, string fieldkey)
        {
            mTableName = tableName;
            mFieldKey = fieldkey;
        }

        public DBTableAttribute(string tableName, string fieldkey, FieldKeyGeneratorType generatorType)
        {
            mTableName = tableName;
            mFieldKey = fieldkey;
            mGeneratorType = generatorType;
        }

        public DBTableAttribute(string tableName, string fieldkey, string fieldkey2, FieldKeyGeneratorType generatorType)
        {
            mTableName = tableName;
            mFieldKey = fieldkey;
            mFieldKey2 = fieldkey2;
            mGeneratorType = generatorType;
        }


        public DBTableAttribute(string tableName
                        , string fieldkey
                        , FieldKeyGeneratorType generatorType
                        , Type keygeneratordelegateType
                        , string keygeneratordelegateName)
        {
            mTableName = tableName;
            mFieldKey = fieldkey;
            mGeneratorType = generatorType;
            // Delegates cannot be attribute arguments, so the method is named by type and string.
            // GetMethod finds a public method with that name and CreateDelegate binds it, throwing
            // if no method matches or its signature does not fit the delegate.
            mFieldKeyGenerator = (FieldKeyGeneratorDelegate)Delegate.CreateDelegate(typeof(FieldKeyGeneratorDelegate), keygeneratordelegateType.GetMethod(keygeneratordelegateName));
        }

        public DBTableAttribute(string tableName
                  , string fieldkey
                  , string fieldkey2
                  , FieldKeyGeneratorType generatorType
                  , Type keygeneratordelegateType
                  , string keygeneratordelegateName)
        {
            mTableName = tableName;
            mFieldKey = fieldkey;
            mFieldKey2 = fieldkey2;
            mGeneratorType = generatorType;
            mFieldKeyGenerator = (FieldKeyGeneratorDelegate)Delegate.CreateDelegate(typeof(FieldKeyGeneratorDelegate), keygeneratordelegateType.GetMethod(keygeneratordelegateName));
        }

        #region Properties
        public string TableName
        {
            get
            {
                return mTableName;
            }
        }
        public string FieldKey
        {
            get
            {
                return mFieldKey;
            }
        }
        public string FieldKey2
        {
            get
            {
                return mFieldKey2;
            }
        }

        public FieldKeyGeneratorType GeneratorType
        {
            get
            {
                return mGeneratorType;
            }
        }

        public FieldKeyGeneratorDelegate FieldKeyGenerator
        {
            get
            {
                return mFieldKeyGenerator;
            }
            set
            {
                mFieldKeyGenerator = value;
            }
        }

        #endregion
    }
    /// <summary>
    /// Several names are aliases: Standard, KeyTable and HiLo equal AutoCounter; Identity and
    /// Increment equal MaxDBNumber; Generator equals Custom; UUID equals String23Bit. Code
    /// comparing values cannot tell an alias from its target.
    /// </summary>
    public enum FieldKeyGeneratorType
    {
        String23Bit,
        MaxDBNumber,
        Custom,
        AutoCounter,
        Standard = AutoCounter, KeyTable = AutoCounter, HiLo = AutoCounter,
        Identity = MaxDBNumber, Increment = MaxDBNumber, Generator = Custom, UUID = String23Bit
    }

}
