namespace it.Soldevia.FX.DAL.Filter
{
  /// <summary>
  /// Definisce l 'ordinamento 
  /// </summary>
  public enum OrderType:int
  {
    /// <summary>
    /// Ordinamento ascendente
    /// </summary>
    Ascending=0,
    /// <summary>
    /// Ordinamento discendente
    /// </summary>
    Descending=1
  }
}
