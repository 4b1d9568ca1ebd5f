/*
 * Names the two service kinds, WMS and WFS, with fixed numbers.
 */
namespace it.Soldevia.FX.DAL.WMS
{
    public enum ServiceType
    {
        WMS = 0,
        WFS = 1
    }
}
