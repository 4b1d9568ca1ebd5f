/*
 * Base for OGC requests: holds the service type, operation and version, and produces the shared
 * start of the query string that subclasses extend.
 */
using System;
using System.Text;
using it.Soldevia.FX.DAL.WMS.Capabilities;

namespace it.Soldevia.FX.DAL.WMS
{
  public abstract class OgcRequest
  {
    private ServiceType _serviceType = ServiceType.WMS;

    public ServiceType ServiceType
    {
      get { return _serviceType; }
      // Setters are protected, so only subclasses can change the defaults of WMS and
      // GetCapabilities.
      protected set { _serviceType = value; }
    }

    private OperationName _operationName = OperationName.GetCapabilities;

    public OperationName OperationName
    {
      get { return _operationName; }
      protected set { _operationName = value; }
    }

    public String Version = "";

    protected OgcRequest()
    {

    }

    public virtual string ToUrlEncodedString()
    {
      StringBuilder sb = new StringBuilder();

      // Enum values print as member names, e.g. SERVICE=WMS&REQUEST=GetMap; VERSION follows only
      // when set.
      sb.AppendFormat("SERVICE={0}&REQUEST={1}",
        this._serviceType, this._operationName);

      if (!string.IsNullOrEmpty(this.Version))
      {
        sb.Append("&VERSION=" + this.Version);
      }

      return sb.ToString();
    }
  }
}
