namespace it.Soldevia.FX.DAL
{
  /// <summary>
  /// Definisce le funzioni specifiche per le query sql supplementari per i database usate dalle f(x) - DAL
  /// </summary>
  public interface IFunctionDB
  {
    /// <summary>
    ///  NVL, non supportata dal Database
    ///  valori in input nonull ?nonull:nullValue
    /// </summary>
    /// <param name="fieldName"></param>
    /// <param name="nullValue"></param>
    /// <returns></returns>
    string Nvl(string fieldName, object nullValue);
    /// <summary>
    /// UpperCase
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ToUpper(string value);
    /// <summary>
    /// LowerCase
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ToLower(string value);
    /// <summary>
    /// trim
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string Trim(string value);
    /// <summary>
    /// LeftTrim
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string LTrim(string value);
    /// <summary>
    /// RightTrim
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string RTrim(string value);
    /// <summary>
    /// Replace
    /// </summary>
    /// <param name="value"></param>
    /// <param name="findstring"></param>
    /// <param name="replacestring"></param>
    /// <returns></returns>
    string Replace(string value, string findstring, string replacestring);
    /// <summary>
    /// funzione di accodamento valori sql
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string Add(string[] value);
    /// <summary>
    /// Funzioni di concatenzaione con eventuali separatori
    /// </summary>
    /// <param name="value"></param>
    /// <param name="separator"></param>
    /// <returns></returns>
    string Concact(string[] value, string separator);
    /// <summary>
    /// Converte in formato numerico un campo string
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ToNumber(string value);
    /// <summary>
    /// converte in dataora un campo datetime
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ToDate(string value);

    /// <summary>
    /// converte in datetime un campo datetime
    /// </summary>
    /// <param name="value"></param>
    /// <returns></returns>
    string ToDateTime(string value);

    /// <summary>
    /// Data sistema
    /// </summary>
    /// <returns></returns>
    string SysDate();

    /// <summary>
    /// Data ora sistema
    /// </summary>
    /// <returns></returns>
    string SysDateTime();
  }
}
