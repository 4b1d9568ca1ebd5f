using System.Data;
using it.Soldevia.FX.Geo.Geometries;

namespace it.Soldevia.FX.DAL
{
  /// <summary>
  /// Extends IDataReader, so the usual row and column access stays available alongside the geometry
  /// access.
  /// </summary>
  public interface IGeoDataReader:IDataReader
  {
    /// <summary>
    /// Returns the geometry of the current row. Call it after Read.
    /// </summary>
    Geometry GetGeometry();

    /// <summary>
    /// Builds a renderer element for the current row using the given offsets, height and delta.
    /// </summary>
    RendererElement GetRendererElement(double left, double top, double height, double delta);

    /// <summary>
    /// Holds a reader-level error message, separate from IDataProvider.LastError.
    /// </summary>
    string Error
    {
      // Read it after Read(true) to see problems that were skipped.
      get;
      // Settable, so it can be cleared between rows.
      set;
    }

    /// <summary>
    /// Se true il provider supporta i large object come stream binario
    /// </summary>
    /// <returns></returns>
    bool SupportLOB();

    /// <summary>
    /// Restituisce nell'indicazione di colonna un oggetto GeoBinary in formato binario (ex. getBytes)
    /// </summary>
    /// <returns></returns>
    byte[] GetBlob(int i);

    /// <summary>
    /// Restituisce nell'indicazione di colonna un oggetto GeoBinary in formato Clob (ex. Geojson)
    /// </summary>
    /// <returns></returns>
    string GetClob(int i);

    /// <summary>
    /// When ignoreGeoErrors is true, rows with bad geometry are not meant to stop reading.
    /// </summary>
    bool Read(bool ignoreGeoErrors);
  }
}
