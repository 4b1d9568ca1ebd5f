/*
 * Represents a single mark as a geometry plus an id, number and note, and saves it to XML with the
 * geometry carried as binary. X and Y come straight from the shape's first coordinate. Latitudine
 * and Longitudine go through the current project's inverse coordinate conversion; the result is
 * cached, and assigning Shape clears the cache. Saving writes the whole current project's XML.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using System.Drawing;
using it.Soldevia.FX.TORRITRA;
using it.Soldevia.FX.DAL;
using System.Reflection;
using it.Soldevia.FX.Geo.IO;
using it.Soldevia.FX.Geo.Geometries;



namespace Nettuno2KBLL
{
  public class Mark : IDalItem
  {
    #region Private member

    private string mId;
    private int mNumber = 0;   
    private string mNote;
    private Geometry mShape;
    private Coordinate mLatLon;
    /// <summary>
    /// One static reader is shared by every instance and turns the serialized bytes back into a
    /// geometry.
    /// </summary>
    static private WKBReader _Reader = new WKBReader();
    
    #endregion

    #region xml Schematization

    public string Id
    { get { return mId; } set { mId = value; } }

    public int Number
    { get { return this.mNumber; } set { this.mNumber = value; } }    

    public string Note
    { get { return this.mNote; } set { this.mNote = value; } }

    [XmlIgnore]
    public Geometry Shape
    {
      get { return mShape; }
      // Clearing mLatLon makes the next Latitudine or Longitudine read recompute from the new
      // shape.
      set
      { mShape = value; mLatLon = null; }
    }

    /// <summary>
    /// XML stores the geometry as bytes under the element name "Shape", while the Geometry-typed
    /// Shape property itself is ignored by the serializer.
    /// </summary>
    [XmlElement(ElementName = "Shape")]
    public byte[] ShapeData
    {
      get { return mShape.ToBinary(); }
      set { mShape = _Reader.Read(value); }
    }

    [XmlIgnore]
    public double X
    {
      // This is the raw coordinate of the shape, with no project conversion; 0.0 also stands for a
      // missing shape.
      get
      {
        if (mShape == null) return 0.0;
        return mShape.Coordinate.X;
      }
    }

    [XmlIgnore]
    public double Y
    {
      get
      {
        if (mShape == null) return 0.0;
        return mShape.Coordinate.Y;
      }
    }

    [XmlIgnore]
    public double Latitudine
    {
      get
      {
        if (mShape == null) return 0.0;
        // Latitude and longitude are computed once and cached until a new Shape is set.
        if (mLatLon == null) CalculateLatLon();
        // With no project open the cache stays null, and 0.0 is read as for a missing shape.
        if (mLatLon == null) return 0.0;
        return mLatLon.Y;        
      }
    }

    [XmlIgnore]
    public double Longitudine
    {
      get
      {
        if (mShape == null) return 0.0;
        if (mLatLon == null) CalculateLatLon();
        if (mLatLon == null) return 0.0;
        // Longitude is the X of the converted coordinate, just as latitude is its Y.
        return mLatLon.X;
      }
    }

    /// <summary>
    /// This leaves the cache null when there is no project or no shape, and the callers turn that
    /// into 0.0.
    /// </summary>
    void CalculateLatLon()
    {
      if (Main.CurrentProject == null) return;
      if (mShape == null) return;
      mLatLon = Main.CurrentProject.ConvertInverseCoordinate(mShape.Coordinate);
    }

    #endregion

    #region Property aggregate

    public string ClassDescription
    {
      get { return "Segnalazione"; }
    }

    public Image ClassImage
    {
      get { return null; }
    }

    public void Delete(IDataProvider dp)
    {
      throw new NotImplementedException();
    }

    public void Delete()
    {
      throw new NotImplementedException();
    }

    public string DetailsHTML
    {
      get { throw new NotImplementedException(); }
    }

    bool _edit = false;
    bool _registeredit = false;

    [XmlIgnore]
    public bool EditEntity
    {
      get { return _edit; }
      set { _edit = value; }
    }

    [XmlIgnore]
    public bool RegisterEdit
    {
      get { return _registeredit; }
      set { _registeredit = value; }
    }

    private void AddPropertyUpdate(PropertyInfo prop)
    {
      // The list is created on first use, and the Contains check records each property at most
      // once.
      if (_editProperties == null) _editProperties = new List<PropertyInfo>();
      if (!_editProperties.Contains(prop))
        _editProperties.Add(prop);
    }

    public bool EqualsDalItem(IDalItem obj)
    {
      if (obj == null) return false;
      if (!(obj is Mark)) return false;
      // Equality depends only on Id, so two marks with the same Id match whatever their shapes,
      // and two null Ids also match.
      if (((Mark)obj).Id == mId) return true;
      return false;
    }

    public bool IsValidEntity()
    {
      return true;
    }

    public string LabelEntity
    {
      // For example, Number 7 gives "Segnalazione 7".
      get { return "Segnalazione " + this.mNumber; }
    }

    List<PropertyInfo> _editProperties;

    public void Save(IDataProvider dp)
    {
      // The provider is not used; without an open project nothing is written.
      if (Main.CurrentProject == null) return;
      Main.CurrentProject.SaveXML();      
    }

    public void Save()
    {      
    }

    public string ToHtml()
    {
      return null;
    }
    #endregion

    public string HtmlShape()
    {
      if (mShape == null) return null;

      // Each value is rounded to two decimals in the current culture, so X = 1234.567 shows as
      // 1234.57.
      string s = string.Format("<b>{0} - {1}</b>", mShape.Coordinate.X.ToString("0.00"), mShape.Coordinate.Y.ToString("0.00"));

      return s;
    }


    
  }
}
