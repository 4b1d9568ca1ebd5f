using System;
using System.Reflection;
using it.Soldevia.FX.Attributes.DBAttribute;

namespace it.Soldevia.FX.DAL
{
    public static class IdGenerator
    {
        /// <summary>
        /// A new unique key of 32 hexadecimal characters.
        /// </summary>
        public static string GenerateString32()
        {
            return Guid.NewGuid().ToString("N").ToUpper();
        }

        /// <summary>
        /// A new key for item by its table's generator: the highest stored number plus one, the
        /// table's own generator, or a 32-character string.
        /// </summary>
        public static string Generate(object item, DBTableAttribute dbt, IDataProvider idp)
        {
            if (dbt.GeneratorType == FieldKeyGeneratorType.MaxDBNumber)
            {
                PropertyInfo key = MapperHelper.GetID_Property(item.GetType(), dbt.FieldKey);
                object max = idp.ReadAggregatedFunction(item.GetType(), AggregateFunctionType.Max, key, 0);
                return (Convert.ToInt64(max) + 1).ToString();
            }
            if (dbt.GeneratorType == FieldKeyGeneratorType.Custom && dbt.FieldKeyGenerator != null)
                return Convert.ToString(dbt.FieldKeyGenerator(item, dbt, idp));
            return GenerateString32();
        }
    }
}
