namespace it.Soldevia.FX.DAL
{
  /// <summary>
  /// Definisce una form di classe DalItem 
  /// </summary>
  public interface IFormDalItem
  {
    /// <summary>
    /// Carica nella maschera di editing l'oggetto DalItem corrente
    /// </summary>
    /// <param name="item">oggetto item dalitem da caricare</param>
    void LoadDalItem(IDalItem item);
    /// <summary>
    /// Restituisce in uscita l'oggetto DalItem correlato alla maschera
    /// </summary>
    IDalItem CurrentItem
    {
      // There is no setter. The item can only be supplied through LoadDalItem.
      get;
    }

    /// <summary>
    /// Se true la form e' in modalita' visualizzazione
    /// </summary>
    bool ReadOnly
    {
      // True puts the form in view-only mode.
      get;
      // It can be toggled after the item is loaded to switch between viewing and editing.
      set;
    }

  }
}
