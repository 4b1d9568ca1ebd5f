namespace it.Soldevia.FX.Themes
{
    /// <summary>How a theme image fills its bounds (None/Normal: as it is, Image/Stretch: scaled, Tile: repeated).</summary>
    public enum ThemeImageStretch
    {
        None = 0,
        Normal = 0,
        Stretch = 1,
        Image = 1,
        Tile = 2
    }
}
