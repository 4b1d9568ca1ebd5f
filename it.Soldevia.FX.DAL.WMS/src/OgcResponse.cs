/*
 * Declares an empty abstract base type that adds no members or behaviour.
 */
namespace it.Soldevia.FX.DAL.WMS
{
    public abstract class OgcResponse
    {
    }
}
