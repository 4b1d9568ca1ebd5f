namespace it.Soldevia.FX.Themes.Controls
{
    /// <summary>Which theme elements a themed control draws with.</summary>
    public enum ControlTypeTheme
    {
        Default,
        Standard,
        TemaStandard,
        Theme1,
        ThemeUsr,
        User,
        Parent,
        Fixed,
        ListViewMap
    }
}
