namespace it.Soldevia.FX.DAL
{
  /// <summary>
  /// These values are explicit, so they can be stored or compared as integers. Do not renumber
  /// them.
  /// </summary>
  public enum LoggerOperationType
  {
    /// <summary>
    /// Values start at 1, so 0 (None) is not a valid operation.
    /// </summary>
    None=0,
    Connection=1,
    Disconnect=2,
    Error=3,
    CreateDalItem=4,
    UpdateDalItem=5,
    DeleteDalItem=6,
    StartProcedere=7,
    EndProcedure=8,
    Info=9,
    /// <summary>
    /// Written in hex, this value is 10, and ApplicationStop is 11.
    /// </summary>
    ApplicationStart=0xA,
    ApplicationStop=0xB,
    ErrorOccurred=Error, EntityInsert=CreateDalItem, EntityUpdate=UpdateDalItem, EntityDelete=DeleteDalItem,
    ItemAdded=CreateDalItem, ItemUpdated=UpdateDalItem, ItemDeleting=DeleteDalItem
  }
}
