/*
 * Dispatches a requested identifier version to its generator. Version 0 uses the static
 * version-zero builder and version 1 a lazily created MachineIDGenV1. Versions 1000 to 1003 share
 * one lazily created MachineIDGenV1000 and differ only in which of its methods is called. Any
 * other number throws VersionNotSupportedException. The generator instances live in static fields,
 * so later calls reuse them.
 */
namespace it.Soldevia.FX.Licensing
{
  public static class MachineIDGenerator
  {
    #region Members
    /// <summary>
    /// Null until the first request for the version concerned; afterwards the same instance is
    /// reused.
    /// </summary>
    static MachineIDGenV1 macIdGenV1 = null;
    static MachineIDGenV1000 macIdGenV1000 = null;
    #endregion

    #region Methods
    public static string GetMachineID(int ver)
    {
      switch (ver)
      {
        case 0:
          return getMachineIDV0();
        case 1:
          return getMachineIDV1();
        case 1000:
          return getMachineIDV1000();
        case 1001:
          return getMachineIDV1001();
        case 1002:
          return getMachineIDV1002();
        case 1003:
          return getMachineIDV1003();
        default:
          throw new VersionNotSupportedException();
      }
    }

    /// <summary>
    /// Lists exactly the versions the switch in GetMachineID accepts; both must change together
    /// when a version is added.
    /// </summary>
    public static int[] GetSupportedVersions()
    {
      int[] versions = new int[] { 0, 1, 1000, 1001, 1002, 1003 };
      return versions;
    }
    #endregion

    #region Private Methods
    private static string getMachineIDV0()
    {
      return MachineIDGenV0.GetMachineID();
    }

    private static string getMachineIDV1()
    {
      if (macIdGenV1 == null)
        macIdGenV1 = new MachineIDGenV1();
      
      // Reading MachineID computes the identifier on first use and then returns the cached string.
      return macIdGenV1.MachineID;
    }

    private static string getMachineIDV1000()
    {
      if (macIdGenV1000 == null)
        macIdGenV1000 = new MachineIDGenV1000();
      
      return macIdGenV1000.GetMachineID();
    }

    private static string getMachineIDV1001()
    {
      if (macIdGenV1000 == null)
        macIdGenV1000 = new MachineIDGenV1000();

      return macIdGenV1000.GetMachineIDHashRipemd160();
    }

    private static string getMachineIDV1002()
    {
      if (macIdGenV1000 == null)
        macIdGenV1000 = new MachineIDGenV1000();

      return macIdGenV1000.GetMachineIDHashSha384();
    }

    private static string getMachineIDV1003()
    {
      if (macIdGenV1000 == null)
        macIdGenV1000 = new MachineIDGenV1000();

      return macIdGenV1000.GetMachineIDHashSha512();
    }
    #endregion
  }
}
