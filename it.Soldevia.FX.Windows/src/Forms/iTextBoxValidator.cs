namespace it.Soldevia.FX.Windows.Forms
{
    /// <summary>
    /// Checks and converts the text of a ThmTextBox.
    /// </summary>
    public interface iTextBoxValidator
    {
        /// <summary>Text to check; setting it validates it.</summary>
        string Value { get; set; }

        /// <summary>True when the last Value is not valid.</summary>
        bool Error { get; set; }

        bool AcceptNull { get; set; }

        /// <summary>The last Value converted to its type.</summary>
        object ConvertedValue { get; }
    }
}
