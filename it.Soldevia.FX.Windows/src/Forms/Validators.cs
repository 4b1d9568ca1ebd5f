/*
 * Validators for text-box input. Setting Value immediately runs a private Validate step, which
 * clears Error, resets ConvertedValue, and then either flags an error or parses the text and
 * rewrites Value into a normalized form. AcceptNull decides whether empty input is an error or
 * passes silently, and ConvertedValue returns the parsed result boxed as object. The date and time
 * validators also accept shorthand: "*" means now, "*n" means an offset from now, and bare digits
 * are expanded before a current-culture parse. Validate runs only from the Value setter, so
 * changing AcceptNull later has no effect until Value is assigned again.
 */
using System;
using System.Globalization;
namespace it.Soldevia.FX.Windows.Forms
{
  #region ValidatorString

  /// <summary>
  /// Accepts any text. The only error case is a null value while AcceptNull is false, and after
  /// validation a null Value reads back as an empty string.
  /// </summary>
  public class ValidatorString : iTextBoxValidator
  {
    #region Variabili

    private bool _error = false;
    /// <summary>
    /// Defaults to true, so a new validator treats missing input as valid.
    /// </summary>
    private bool _acceptnull = true;
    private string _value;
    private string _ConvertedValue;

    #endregion

    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value = value;
        Validate();
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// The null check must come before null is replaced with empty, or it could never fire. An
    /// empty string is not an error here even when AcceptNull is false.
    /// </summary>
    private void Validate()
    {
      _error = false;
      _ConvertedValue = null;

      if (!_acceptnull && _value == null)
        _error = true;

      if (_value == null)
        _value = string.Empty;

      _ConvertedValue= _value;
    }

    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }

    #endregion
  }

  #endregion

  #region ValidatorInteger

  public class ValidatorInteger : iTextBoxValidator
  {
    #region Variabili

    private string _value;
    /// <summary>
    /// Composite format string passed to string.Format with the parsed value as argument 0, for
    /// example "{0:N0}".
    /// </summary>
    private string _format;

    /// <summary>
    /// Stays 0 when input is empty or invalid, so callers need Error to tell these apart from a
    /// real zero.
    /// </summary>
    private int    _ConvertedValue;
    private bool   _error = false;
    private bool   _acceptnull = true;

    #endregion
    #region Metodi

    public ValidatorInteger()
    {
    }

    public ValidatorInteger(string format)
    {
      _format = format;
    }

    #endregion

    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value= value;
        Validate();
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error= value; }
    }

    /// <summary>
    /// Empty input with AcceptNull true returns with no error and ConvertedValue 0. Dots are
    /// stripped first, so "1.234" converts to 1234 and, with no format, Value becomes "1234". A
    /// non-numeric entry, a value outside the Int32 range or a null Value (Replace is called on it)
    /// is caught and sets Error, leaving Value as typed.
    /// </summary>
    private void Validate()
    {
      _error = false;
      _ConvertedValue = 0;

      if (!_acceptnull && _value == "")
      {
        _error = true;
      }
      else
      {
        if (_acceptnull && _value == "")
          return;

        try
        {
          _ConvertedValue = Convert.ToInt32( _value.Replace(".",""));

          if (string.IsNullOrEmpty(_format))
            _value = _ConvertedValue.ToString();
          else
            _value = string.Format(_format, _ConvertedValue);
        }   
        catch
        {
          _error = true;
        }
      }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }


    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }


    #endregion
}

  #endregion

  #region ValidatorCustom

  /// <summary>
  /// Without a format, any non-empty text passes unchanged and ConvertedValue stays null.
  /// </summary>
  public class ValidatorCustom : iTextBoxValidator
  {
    #region Variabili

    private string _value;
    private string _format;

    private string _ConvertedValue;
    private bool _error = false;
    private bool _acceptnull = true;

    #endregion
    #region Metodi

    public ValidatorCustom()
    {
    }

    public ValidatorCustom(string format)
    {
      _format = format;
    }

    #endregion

    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value = value;
        Validate();
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    /// <summary>
    /// With a format, the text is parsed as a double and formatted into both ConvertedValue and
    /// Value. If parsing fails, Value is cleared to an empty string and Error stays false.
    /// </summary>
    private void Validate()
    {
      _error = false;
      _ConvertedValue = null;

      if (!_acceptnull && _value == "")
      {
        _error = true;
      }
      else
      {
        if (_acceptnull && _value == "")
          return;

        try
        {
          if (!string.IsNullOrEmpty(_format))
          {
            try
            {
              _ConvertedValue = string.Format(_format, Convert.ToDouble( _value));
              _value = _ConvertedValue;
            }
            catch
            {
              _value = "";
            }
          }
        }
        catch
        {
          _error = true;
        }
      }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }


    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }


    #endregion
  }

  #endregion

  #region ValidatorDouble

  public class ValidatorDouble : iTextBoxValidator
  {
    #region Variabili

    private string _value;
    private string _format;

    private double _ConvertedValue;
    private bool _error = false;
    private bool _acceptnull = true;

    #endregion
    #region Metodi

    public ValidatorDouble()
    {
    }

    public ValidatorDouble(string format)
    {
      _format = format;
    }

    #endregion

    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value = value;
        Validate();
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    private void Validate()
    {
      _error = false;
      _ConvertedValue = 0;

      if (!_acceptnull && _value == "")
      {
        _error = true;
      }
      else
      {
        if (_acceptnull && _value == "")
          return;

        try
        {
          _ConvertedValue = Convert.ToDouble( _value);

          if (string.IsNullOrEmpty(_format))
            _value = _ConvertedValue.ToString();
          else
            _value = string.Format(_format, _ConvertedValue);
        }
        catch
        {
          _error = true;
        }
      }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }


    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }


    #endregion
  }

  #endregion

  #region ValidatorDate

  public class ValidatorDate : iTextBoxValidator
  {
    #region Variabili

    private string _value;
    /// <summary>
    /// Holds DateTime.MinValue whenever input is empty or rejected.
    /// </summary>
    private DateTime _ConvertedValue;
    private bool _error = false;
    private bool _acceptnull = true;

    #endregion

    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value = value;
        Validate();
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    private void Validate()
    {
      _error = false;
      _ConvertedValue = DateTime.MinValue;

      if (!_acceptnull && _value == "")
      {
        _error = true;
      }
      else
      {
        if (_acceptnull && string.IsNullOrEmpty(_value))
          return;

        string t = _value;

        // "*" gives the current date and time. "*n" adds n days, and n may carry a sign, so "*-1"
        // is the day before. The "/" in the output pattern is the culture date-separator
        // placeholder.
        if (t == "*")
        {
          _ConvertedValue = DateTime.Now;
          _value = System.DateTime.Now.ToString("dd/MM/yyyy");
        }
        else
        {
          if (t.StartsWith("*"))
          {
            try
            {
              int n = Convert.ToInt32( t.Substring(1));
              _ConvertedValue = System.DateTime.Now.AddDays(n);
              _value = _ConvertedValue.ToString( "dd/MM/yyyy");
            }
            catch
            {
              _error = true;
            }
          }
          else
          {
            // Eight characters are read as ddMMyyyy and get separators inserted. Six characters
            // are ddMMyy with a two-digit year. Other lengths go to the parse unchanged.
            if (t.Length == 8)
            {
              t = t.Substring(0, 2) + "/" + t.Substring(2, 2) + "/" + t.Substring(4, 4);
            }
            else
            {
              if (t.Length == 6)
              {
                try
                {
                  int n = Convert.ToInt32( t.Substring(4, 2));

                  // A two-digit year above 20 gets the prefix 19, and 20 or below gets 20. So year
                  // digits 99 become 1999 and 15 become 2015.
                  if (n > 20)
                  {
                    t = t.Substring(0, 2) + "/" + t.Substring(2, 2) + "/19" + t.Substring(4, 2);
                  }
                  else
                  {
                    t = t.Substring(0, 2) + "/" + t.Substring(2, 2) + "/20" + t.Substring(4, 2);
                  }
                }
                catch
                {
                  // Returning here skips the parse below so the error is not overwritten.
                  _error = true;
                  return;
                }
              }
            }

            try
            {
              // Anything from the first space onward, such as a time part, is dropped before
              // parsing.
              if (t.Contains( " " ))
                t = t.Substring( 0, t.IndexOf( " " ));

              // Parsing uses the current culture's date format. On success Value is normalized to
              // day/month/four-digit year.
              _ConvertedValue = Convert.ToDateTime( t, CultureInfo.CurrentCulture.DateTimeFormat);
              _value = _ConvertedValue.ToString( "dd/MM/yyyy");
            }
            catch
            {
              _error = true;
            }
          }
        }
      }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }


    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }


    #endregion
  }

  #endregion

  #region ValidatorTime

  /// <summary>
  /// Unlike the other validators, a rejected entry leaves Value null instead of the typed text.
  /// </summary>
  public class ValidatorTime : iTextBoxValidator
  {
    #region Variabili

    private string _value;
    private DateTime _ConvertedValue;
    private bool _error = false;
    private bool _acceptnull = true;

    #endregion


    #region Proprieta

    public string Value
    {
      get { return _value; }
      set
      {
        _value = value;
        Validate();

        // Runs after Validate because Validate itself may rewrite _value on success.
        if( _error )
          _value= null;
      }
    }

    public bool Error
    {
      get { return _error; }
      set { _error = value; }
    }

    private void Validate()
    {
      _error = false;
      _ConvertedValue = DateTime.MinValue;

      if (!_acceptnull && _value == "")
      {
        _error = true;
      }
      else
      {
        if (_acceptnull && string.IsNullOrEmpty(_value))
          return;

        string t = _value;
        // The culture's time separator is used both to expand shorthand and to format the result,
        // so the output reparses in the same culture.
        string sep = CultureInfo.CurrentCulture.DateTimeFormat.TimeSeparator;

        // "*" is the current time, and "*n" adds n hours, wrapping past midnight into the next
        // day.
        if (t == "*")
        {
          _ConvertedValue = DateTime.Now;
          _value = _ConvertedValue.ToString( "HH" + sep + "mm");
        }
        else
        {
          if (t.StartsWith("*"))
          {
            try
            {
              int n = Convert.ToInt32( t.Substring(1));
              _ConvertedValue = System.DateTime.Now.AddHours(n);
              _value = _ConvertedValue.ToString( "HH" + sep + "mm");
            }
            catch
            {
              _error = true;
            }
          }
          else
          {
            // Digit shorthand without a separator, shown with ":" as separator: one or two
            // characters are hours only ("9" becomes "9:00"), four are HHmm ("0930" becomes
            // "09:30"), and three are Hmm ("930" becomes "9:30"). Other lengths go to the parse
            // unchanged.
            if (t.IndexOf(sep)<0)
            {
              if (t.Length == 1)
                t = t + sep + "00";
              else
              {
                if (t.Length == 2)
                  t = t + sep + "00";
                else
                {
                  if (t.Length == 4)
                    t = t.Substring(0, 2) + sep + t.Substring(2, 2);
                  else
                  {
                    if (t.Length == 3)
                    {
                      try
                      {
                        t = t.Substring(0, 1) + sep + t.Substring(1, 2);
                      }
                      catch
                      {
                        _error = true;
                        return;
                      }
                    }
                  }
                }
              }
            }


            try
            {
            // A time-only string parses to today's date at that time. Value keeps only hours and
            // minutes in 24-hour form.
            _ConvertedValue = Convert.ToDateTime( t, CultureInfo.CurrentCulture.DateTimeFormat);
              _value= _ConvertedValue.ToString( "HH"+ sep+ "mm");
            }
            catch
            {
              _error = true;
            }
          }
        }
      }
    }

    public object ConvertedValue
    {
      get { return _ConvertedValue; }
    }


    public bool AcceptNull
    {
      get { return _acceptnull; }
      set { _acceptnull = value; }
    }

    #endregion
  }

  #endregion
}
