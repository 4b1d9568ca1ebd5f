using System;

namespace it.Soldevia.FX.Licensing
{
  public class VersionNotSupportedException : Exception
  {
    public VersionNotSupportedException()
      : base("Machine ID version not supported")
    {
    }
  }
}
