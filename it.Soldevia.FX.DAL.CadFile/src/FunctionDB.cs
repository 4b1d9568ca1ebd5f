/*
 * Builds expression fragments for a query dialect that uses iif, IsNull, UCase, LCase, CInt,
 * CDate, Now() and Date(), with & as the string operator. Each method pastes its arguments into
 * the text exactly as given. Callers must pass values that are already valid expressions, such as
 * quoted literals or field names.
 */
namespace it.Soldevia.FX.DAL.CadFile
{
    public class FunctionDB : IFunctionDB
    {
        #region IFunctionDB Members

        public string Nvl(string fieldName, object nullValue)
        {
            // nullValue is turned into text by string concatenation. A string default must
            // therefore arrive already quoted, e.g. "'n/a'", to give iif(IsNull(f), 'n/a', f).
            return "iif(IsNull(" + fieldName + "), " + nullValue + ", " + fieldName + ")";
        }

        public string ToUpper(string value)
        {
            return "UCase(" + value + ")";
        }

        public string ToLower(string value)
        {
            return "LCase(" + value + ")";
        }

        public string Trim(string value)
        {
            return "Trim(" + value + ")";
        }

        public string LTrim(string value)
        {
            return "LTrim(" + value + ")";
        }

        public string RTrim(string value)
        {
            return "RTrim(" + value + ")";
        }

        public string Replace(string value, string findstring, string replacestring)
        {
            return "Replace(" + value + "," + findstring +  "," + replacestring + ")";
        }

        public string Add(string[] value)
        {
            // Joins the parts with the & operator, e.g. {"a","b"} gives "a & b". An empty array
            // gives "".
            return string.Join(" & ", value);
        }

        public string Concact(string[] value, string separator)
        {
            string valorRetorno = "";
            for (int i = 0; i < value.Length; i++)
            {
                // The separator goes straight after " & " with no operator of its own. So
                // {"a","b"} with separator "'-' & " gives "a & '-' & b". An empty array returns
                // "".
                if (i == 0)
                {
                    valorRetorno += value.GetValue(i);
                }
                else
                {
                    valorRetorno += " & " + separator + value.GetValue(i);
                }
            }
            return valorRetorno;
        }

        public string ToNumber(string value)
        {
            return "CInt(" + value + ")";
        }

        public string ToDate(string value)
        {
            return "CDate(" + value + ")";
        }

        public string ToDateTime(string value)
        {
            throw new System.NotSupportedException();
        }

        public string SysDateTime()
        {
            return "Now()";
        }

        public string SysDate()
        {
            return "Date()";
        }

        #endregion
    }
}
