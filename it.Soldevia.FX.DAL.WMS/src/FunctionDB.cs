/*
 * Produces standard SQL expression text by wrapping the given strings in functions, casts and the
 * || operator. Arguments are inserted exactly as given, so callers pass ready SQL fragments such
 * as column names or quoted literals.
 */
namespace it.Soldevia.FX.DAL.WMS
{
    /// <summary>
    /// A map server has no SQL of its own: the functions are written in standard SQL.
    /// </summary>
    public class FunctionDB : IFunctionDB
    {
        #region IFunctionDB Members

        public string Nvl(string fieldName, object nullValue)
        {
            // nullValue is inserted through its string form, so Nvl("NAME", "''") gives
            // COALESCE(NAME, '').
            return "COALESCE(" + fieldName + ", " + nullValue + ")";
        }

        public string ToUpper(string value)
        {
            return "UPPER(" + value + ")";
        }

        public string ToLower(string value)
        {
            return "LOWER(" + value + ")";
        }

        public string Trim(string value)
        {
            return "TRIM(" + value + ")";
        }

        public string LTrim(string value)
        {
            return "TRIM(LEADING FROM " + value + ")";
        }

        public string RTrim(string value)
        {
            return "TRIM(TRAILING FROM " + value + ")";
        }

        public string Replace(string value, string findstring, string replacestring)
        {
            return "REPLACE(" + value + "," + findstring + "," + replacestring + ")";
        }

        public string Add(string[] value)
        {
            // Joins with the SQL concatenation operator: ["A", "B"] gives A || B. A single element
            // is returned alone, and an empty array gives an empty string.
            return string.Join(" || ", value);
        }

        public string Concact(string[] value, string separator)
        {
            // The separator is placed between items as its own operand, so with separator ' ' the
            // result is A || ' ' || B.
            return string.Join(" || " + separator + " || ", value);
        }

        public string ToNumber(string value)
        {
            return "CAST(" + value + " AS NUMERIC)";
        }

        public string ToDate(string value)
        {
            return "CAST(" + value + " AS DATE)";
        }

        public string ToDateTime(string value)
        {
            return "CAST(" + value + " AS TIMESTAMP)";
        }

        public string SysDate()
        {
            return "CURRENT_DATE";
        }

        public string SysDateTime()
        {
            return "CURRENT_TIMESTAMP";
        }

        #endregion
    }
}
