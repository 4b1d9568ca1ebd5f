/*
 * Holds license data as plain properties: an abstract base carries a version number and a license
 * number, and a version-one subclass adds dates, customer, machine and product fields. The
 * subclass is an XML root named LicenseCode, so XmlSerializer can read and write it through its
 * public read-write properties and its parameterless constructor. Two helpers turn the
 * semicolon-separated unit strings into lists.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace it.Soldevia.FX.Licensing
{
  /// <summary>
  /// Shared fields for every license layout; it has no logic of its own.
  /// </summary>
  public abstract class LicenseCode
  {
    private Int32 _licVer;
    private string _licNum;

    public Int32 LicVer
    {
      get { return _licVer; }
      set { _licVer = value; }
    }

    public string LicNum
    {
      get { return _licNum; }
      set { _licNum = value; }
    }
  }

  /// <summary>
  /// The attribute sets the root element name, so serialized documents use LicenseCode rather than
  /// the class name LicenseCodeV1.
  /// </summary>
  [XmlRoot("LicenseCode")]
  public class LicenseCodeV1 : LicenseCode
  {
    private DateTime _licFirstDate;
    private DateTime _licStartDate;
    private DateTime _licEndDate;
    private string _licText;
    private string _licExt;
    private string _cstCod;
    private Int32 _macIdVer;
    private string _macId;
    private string _prdCod;
    private Int32 _prdFirstVer;
    private Int32 _prdStartVer;
    private Int32 _prdMaxVer;
    private string _prdEUnits;
    private string _prdVUnits;
    private string _prdExt;

    public DateTime LicFirstDate
    {
      get { return _licFirstDate; }
      set { _licFirstDate = value; }
    }

    public DateTime LicStartDate
    {
      get { return _licStartDate; }
      set { _licStartDate = value; }
    }

    public DateTime LicEndDate
    {
      get { return _licEndDate; }
      set { _licEndDate = value; }
    }

    public string LicText
    {
      get { return _licText; }
      set { _licText = value; }
    }

    public string LicExt
    {
      get { return _licExt; }
      set { _licExt = value; }
    }

    public string CstCod
    {
      get { return _cstCod; }
      set { _cstCod = value; }
    }

    public Int32 MacIDVer
    {
      get { return _macIdVer; }
      set { _macIdVer = value; }
    }
    public string MacID
    {
      get { return _macId; }
      set { _macId = value; }
    }

    public string PrdCod
    {
      get { return _prdCod; }
      set { _prdCod = value; }
    }

    public Int32 PrdFirstVer
    {
      get { return _prdFirstVer; }
      set { _prdFirstVer = value; }
    }

    public Int32 PrdStartVer
    {
      get { return _prdStartVer; }
      set { _prdStartVer = value; }
    }

    public Int32 PrdMaxVer
    {
      get { return _prdMaxVer; }
      set { _prdMaxVer = value; }
    }

    public string PrdEUnits
    {
      get { return _prdEUnits; }
      set { _prdEUnits = value; }
    }

    public string PrdVUnits
    {
      get { return _prdVUnits; }
      set { _prdVUnits = value; }
    }

    public string PrdExt
    {
      get { return _prdExt; }
      set { _prdExt = value; }
    }

    /// <summary>
    /// XmlSerializer needs this parameterless constructor to create an instance before it sets the
    /// properties.
    /// </summary>
    public LicenseCodeV1()
      : base()
    {

    }

    /// <summary>
    /// Splits PrdEUnits on semicolons and keeps every piece, empty ones included: "a;;b;" gives
    /// four items a, "", b and "". A null PrdEUnits makes the Split call throw
    /// NullReferenceException.
    /// </summary>
    public List<string> GetPrdEUnitsList()
    {
      List<string> lista = new List<string>();
      string line = this.PrdEUnits;
      string[] lines = line.Split(';');
      
      foreach (string l in lines)
        lista.Add(l);

      return lista;
    }

    /// <summary>
    /// Same split as GetPrdEUnitsList, applied to PrdVUnits; an empty string gives a list holding
    /// one empty item.
    /// </summary>
    public List<string> GetPrdVUnitsList()
    {
      List<string> lista = new List<string>();
      string line = this.PrdVUnits;
      string[] lines = line.Split(';');
      
      foreach (string l in lines)
        lista.Add(l);

      return lista;
    }
  }
}
