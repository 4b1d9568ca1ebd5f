/*
 * Abstract base for machine identifiers that exposes a version number; its internal constructor
 * keeps subclasses inside this assembly.
 */
namespace it.Soldevia.FX.Licensing
{
  public abstract class MachineID
  {
    #region Members
    protected int macIDVer;
    #endregion

    #region Properties
    public int MachineIDVersion { get { return macIDVer; } }
    #endregion

    #region Constructor
    internal MachineID()
    {
    }
    #endregion

    #region Methods
    public abstract override string ToString();
    public abstract string GetString();
    #endregion
  }
}
