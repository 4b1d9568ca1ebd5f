/*
 * Builds the query string for a GetCapabilities request to a chosen service type, adding optional
 * FORMAT and UPDATESEQUENCE parameters after the base parameters.
 */
using System;
using System.Text;
using it.Soldevia.FX.DAL.WMS.Capabilities;

namespace it.Soldevia.FX.DAL.WMS
{
  public class OgcCapabilitiesRequest : OgcRequest
  {
    #region declarations
    public string Format = null;
    public string UpdateSequence = null;
    #endregion

    public OgcCapabilitiesRequest(ServiceType serviceType)
    {
      this.ServiceType = serviceType;
      OperationName = OperationName.GetCapabilities;
    }

    public override string ToUrlEncodedString()
    {
      StringBuilder sb = new StringBuilder();

      sb.AppendFormat(base.ToUrlEncodedString());

      // Each optional parameter is added only when non-empty, with its value appended as given.
      if (!String.IsNullOrEmpty(Format))
      {
        sb.Append("&FORMAT=" + Format);
      }
      if (!String.IsNullOrEmpty(UpdateSequence))
      {
        sb.Append("&UPDATESEQUENCE=" + UpdateSequence);
      }

      return sb.ToString();
    }
  }
}
