using System;
using System.Windows.Forms;
using it.Soldevia.FX.GeoUI.Controls;
using it.Soldevia.FX.TORRITRA.GIS.Renderer;

namespace it.Soldevia.FX.GeoUI.Commands
{
    /// <summary>
    /// This delegate is in general used to cleanup resources
    /// before a command is completed.
    /// ex. Remove any drawing from map
    /// </summary>
    public delegate void EndCommandEventHandler(Command sender, EventArgs e);
    /// <summary>
    /// This enum defines main command classes (ie. Zoom, Edit)
    /// </summary>
    public enum CommandClass { Zoom, Edit, Select, Snap }
}
