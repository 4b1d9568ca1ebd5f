using System.Collections.Generic;

namespace it.Soldevia.FX.DAL
{
  /// <summary>
  /// Definisce una form di ricerca di classi DalItem
  /// </summary>
  public interface IFormSearchDalItem
  {
    /// <summary>
    /// true per il Modo SelectedMode
    /// </summary>
    bool SelectedMode
    {
      // True makes the search form act as a picker that fills SelectedItems.
      get;
      // Set this before the form is shown.
      set;
    }

    /// <summary>
    /// true Multiselezione in SelectedMode
    /// </summary>
    bool MultiSelectedMode
    {
      // This is only meaningful when SelectedMode is true. It allows more than one item to be
      // selected.
      get;
      // When this is false, SelectedItems is expected to hold at most one item.
      set;
    }

    /// <summary>
    /// Lista di oggetti DalItem selezionati quando in SelectedMode
    /// </summary>
    List<IDalItem> SelectedItems
    {
      // There is no setter, so callers read the selection but cannot replace the list.
      get;
    }
  }
}
