/*
 * Exception for an OGC server's service exception report. The report constructor takes its message
 * from the first entry and stores every entry in Data, keyed by its index, so an empty report
 * cannot be passed.
 */
using System;
using System.Runtime.Serialization;

namespace it.Soldevia.FX.DAL.WMS.Exceptions
{
	public class OgcServerException : Exception
	{
		public OgcServerException() 
			: base()
		{
		}
		
		public OgcServerException(string message) 
			: base(message)
		{
		}
		
		protected OgcServerException(SerializationInfo info, StreamingContext context) :
			base(info, context)
		{    
		}
		
		public OgcServerException(string message, Exception inner) 
			: base(message, inner)
		{
		}

		public OgcServerException(ServiceExceptionReport report) 
			: base("OGC Server - " + report.ServiceExceptions[0])
		{
			// Populate the inner exceptions
			for(int i = 0; i < report.ServiceExceptions.Count; i++)
			{
				this.Data.Add(i, report.ServiceExceptions[i]);
			}
		}
	}
}
