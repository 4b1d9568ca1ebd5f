using System;

namespace it.Soldevia.FX.Utils.Drawing
{
    /// <summary>State of a painted object; flags combine (e.g. Pressed | Focused).</summary>
    [Flags]
    public enum ObjectState
    {
        None = 0,
        Normal = 0,
        Overed = 1,
        Pressed = 2,
        Disabled = 4,
        Focused = 8,
        HighLight = 16,
        ReadOnly = 32
    }
}
