/*
 * Declares an empty internal class that holds nothing beyond a parameterless constructor.
 */
namespace it.Soldevia.FX.DAL.WMS.Capabilities
{
  class ArithmeticOperators
  {
    public ArithmeticOperators()
    {

    }
  }
}
