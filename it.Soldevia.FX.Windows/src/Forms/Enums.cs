namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Icon of a ThmMessageBox (one of the bitmaps of the resources).
    /// </summary>
    public enum MessageBoxIcon
    {
        None,
        Error,
        Exclamation,
        Information,
        Question,
        Warning
    }

    public enum eFormAnimation
    {
        Nothing
    }

    public enum eTextCase
    {
        Automatic,
        Upper,
        Lower
    }

    /// <summary>
    /// Numeric, FormattedDouble and REAL are decimal numbers, Numero an integer.
    /// </summary>
    public enum eValidatorType
    {
        String,
        Integer,
        Double,
        Date,
        Time,
        CustomNumber,
        Numeric = Double,
        FormattedDouble = Double,
        REAL = Double,
        Numero = Integer
    }

    public enum eListMenuMode
    {
        Standard,
        ListView
    }

    public enum ScrollBarType
    {
        Vertical,
        Horizontal
    }

    /// <summary>
    /// Icon of a ThmButtonStandard: the value is the index of the icon in the theme glyph strip
    /// "ButtonStandard"+size; names of the same icon share the value.
    /// </summary>
    public enum eButtonStandard
    {
        Nessuna = -1,
        None = Nessuna,
        Select = 0,
        Combo,
        OK,
        Ok = OK,
        Cancel,
        CANCEL = Cancel,
        Annulla = Cancel,
        Close,
        Esci = Close,
        Add,
        Applica,
        ArrowLeft,
        ArrowRight,
        Browse,
        Connect,
        Delete,
        Remove = Delete,
        Edit,
        Matita = Edit,
        EditTable,
        Exclamation,
        Folder,
        Help,
        Import,
        Newspaper,
        NoPreset,
        Open,
        OpenFile = Open,
        ProseguiA,
        Salva,
        SAVE = Salva,
        SaveDocument = Salva,
        Search,
        Tool
    }

    /// <summary>
    /// Size of the icons of a ThmButtonStandard: the value ends the theme element name
    /// "ButtonStandard"+value (0 = 16x16, 1 = 24x24, 2 = 32x32).
    /// </summary>
    public enum eButtonStandardSize
    {
        Size16x16 = 0,
        Size16 = Size16x16,
        Size_16 = Size16x16,
        Small = Size16x16,
        S = Size16x16,
        x16 = Size16x16,
        Bitmap16 = Size16x16,
        Byte16 = Size16x16,
        Width16Height16 = Size16x16,
        Medium16 = Size16x16,
        Medium = 1,
        MEDIUM = Medium,
        Middle = Medium,
        Size32x32 = 2,
        Large = Size32x32,
        Big_32 = Size32x32,
        _2em = Size32x32
    }
}
