namespace it.Soldevia.FX.Utils.Text
{
    /// <summary>Horizontal alignment of a text.</summary>
    public enum TextAlign
    {
        Left,
        Center,
        Right
    }
}
