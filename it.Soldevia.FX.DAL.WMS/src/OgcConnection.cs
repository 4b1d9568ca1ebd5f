/*
 * Implements an ADO.NET-style connection to an OGC web map or feature service over HTTP. Opening
 * the connection sends a GetCapabilities request and parses the reply, and those capabilities then
 * decide which URL and HTTP method later requests use. GetMap sends a request and returns the
 * image bytes, while Receive turns XML replies into capabilities or exceptions. The transaction,
 * command and schema members of IDbConnection return null or do nothing.
 */
using System;
using System.Data;
using System.IO;
using System.Net;
using System.Xml;

using it.Soldevia.FX.DAL.WMS.Capabilities;
using it.Soldevia.FX.DAL.WMS.Exceptions;

namespace it.Soldevia.FX.DAL.WMS
{
	public class OgcConnection : IDbConnection
	{
		/// <summary>
		/// Set by OpenConnection; Url, ConnectionString and Database all read and write this same
		/// field.
		/// </summary>
		private ServiceType		_serviceType;
		private string			_url			= null;
		private string			_user			= null;
		private string			_password		= null;
		/// <summary>
		/// Null until the first GetCapabilities reply is parsed; State reports Open only once this
		/// is set, and Send routes most requests through it.
		/// </summary>
		private OgcCapabilities	_capabilities	= null;

		public OgcConnection()
		{
		}

		public OgcConnection(string url)
			: this(url, null, null, ServiceType.WMS)
		{
		}

		public OgcConnection(string url, ServiceType serviceType)
			: this(url, null, null, serviceType)
		{
		}
		
		public OgcConnection(string url, string user, string password)
			: this(url, user, password, ServiceType.WMS)
		{
		}

		public OgcConnection(string url, string user, string password, ServiceType serviceType)
		{
			OpenConnection(url, user, password, serviceType);
		}

		/// <summary>
		/// Stores the settings, then fetches capabilities synchronously. On the first call
		/// _capabilities is null, so Send uses the given url directly.
		/// </summary>
		public void OpenConnection(string url, string user, string password, ServiceType serviceType)
		{
			_url = url;
			_user = user;
			_password = password;
			_serviceType = serviceType;

			// These ServicePointManager settings are process-wide, so they affect every HTTP
			// request in the application, not just this connection.
			System.Net.ServicePointManager.UseNagleAlgorithm = false;
			System.Net.ServicePointManager.Expect100Continue = false;

			// Get the system default proxy and use it if valid
			System.Net.WebProxy proxy = System.Net.WebProxy.GetDefaultProxy();

			// A default proxy with no address means no proxy is configured, so requests go direct
			// instead of through an empty proxy.
			if(proxy != null && proxy.Address == null)
			{
				WebRequest.DefaultWebProxy = null;
			}
			else
				WebRequest.DefaultWebProxy = proxy;

			//Get the server capabilities
			WebResponse response =  Send(new OgcCapabilitiesRequest(serviceType));
			// The cast yields null if Receive returns something other than OgcCapabilities.
			_capabilities = Receive(response) as OgcCapabilities;
			response.Close();
		}

		public string GetSRS(string SRS_Layer)
		{
			string retSRS = SRS_Layer;
			// Takes "EPSG:" plus the digits that follow, e.g. "...&SRS=EPSG:4326&..." gives
			// "EPSG:4326". A match at index 0 or 1 is ignored and the layer SRS is returned.
			int pos = ConnectionString.IndexOf("EPSG:");
			if(pos > 1)
			{
				int end = pos + "EPSG:".Length;
				while (end < ConnectionString.Length && char.IsDigit(ConnectionString[end]))
					end++;
				retSRS = ConnectionString.Substring(pos, end - pos);
			}
			return retSRS;
		}

		public OgcCapabilities Capabilities
		{
			get{return _capabilities;}
		}
		
		public string Password
		{
			get{return _password;}
		}

		public ServiceType ServiceType
		{
			get{return _serviceType;}
		}

		public string Url
		{
			get{return _url;}
		}

		public string User
		{
			get{return _user;}
		}

		/// <summary>
		/// A missing version is filled from the server's advertised capabilities, so the connection
		/// must already be open.
		/// </summary>
		public byte[] GetMap(OgcMapRequest request)
		{
			//Set the service version if not define
			if (string.IsNullOrEmpty(request.Version))
			{
				request.Version = _capabilities.Version;
			}

			// Get the Map response
			WebResponse response = Send(request);

			// The match is exact: with a Format of "image/png", a reply typed "image/png;
			// charset=x" is treated as non-image.
			if (response.ContentType == request.Format)
			{
				// we got a map image, read the response
				return ReceiveImage(response);
			}
			else
			{
				// got some type of XML response
				Receive(response);

				response.Close();
				throw new OgcConnectorException("The OGC server did not return a map image");		
			}
		}

		/// <summary>
		/// Copies the body in 4096-byte chunks until Read returns 0, then closes the reader and
		/// response and returns the collected bytes.
		/// </summary>
		public byte[] ReceiveImage(WebResponse webResponse)
		{
			int pos = 0;

			byte[] buffer = new byte[4096];
			BinaryReader reader = new BinaryReader(webResponse.GetResponseStream());
			MemoryStream resultStream = new MemoryStream();

			// Copy the incoming image stream to a memory stream
			while ((pos = reader.Read(buffer, 0, 4096)) > 0)
			{
				resultStream.Write(buffer, 0, pos);
			}

			reader.Close();

			// Close the response to free it up for further use
			webResponse.Close();
                
			// Return the map
			return resultStream.ToArray();
		}

		/// <summary>
		/// Branches on the root element name. Capabilities documents are parsed and returned, and
		/// every other root leads to an exception.
		/// </summary>
		public OgcResponse Receive(WebResponse webResponse)
		{
			OgcResponse response = null;

			try
			{
				Stream         stream = webResponse.GetResponseStream();
				XmlTextReader  reader = new XmlTextReader(stream);
				// Disables external resolution and DTD handling so the parser fetches nothing
				// beyond the response itself.
				reader.XmlResolver = null;
				reader.DtdProcessing = DtdProcessing.Ignore;

				reader.MoveToContent();

				switch(reader.Name)
				{
					case "ServiceExceptionReport":

						// Might be an error response
						ServiceExceptionReport report = ServiceExceptionReport.ReadFrom(reader);
						
						if (report.ServiceExceptions.Count > 0)
						{
							// We got an error response, throw our exception
							throw new OgcServerException(report);
						}

						throw new OgcServerException("OGC Server - Error reported");

					case "WMT_MS_Capabilities":
					case "WMS_Capabilities":
					case "WFS_Capabilities":
						response = OgcCapabilities.ReadFrom(reader);
						break;

					default:

						throw new OgcConnectorException("Unsupported response received from OGC server: " + reader.Name);
				}
			}
			catch(Exception ex)
			{
				if(ex is OgcConnectorException)
					throw ex;
                
				throw new OgcConnectorException("Could not receive OGC server response", ex);
			}

			return response;
		}

		public WebResponse Send(OgcRequest request)
		{
			// The first capabilities request has nothing to consult yet, so it goes to the
			// connection URL by GET.
			if (request.OperationName == OperationName.GetCapabilities && _capabilities == null)
			{
				return Send(_url, request.ToUrlEncodedString(), false, false);
			}
			else
			{
				Operation operation = _capabilities.Capability.Request.Operations[request.OperationName];

				if (!_capabilities.Capability.Request.Operations.ContainsKey(request.OperationName))
				{
					throw new OgcConnectorException(string.Format("The OGC server does not support the {0} operation.", request.OperationName));
				}

				// GET is preferred when the capabilities advertise it. Otherwise the request is
				// POSTed as form data to the advertised POST resource.
				string url = operation.HttpGetOnlineResource;

				if (url != null)
				{
					// Get is suppored
					return Send(url, request.ToUrlEncodedString(), false, false);
				}

				// Post must be supported
				return Send(operation.HttpPostOnlineResource, request.ToUrlEncodedString(), true, false);
			}
		}

		public WebResponse Send(string query)
		{
			return Send(_url, query, false, false);
		}

		public WebResponse Send(string query, bool asPost)
		{
			return Send(_url, query, asPost, false);
		}

		public WebResponse Send(string query, bool asPost, bool asXml)
		{
			return Send(_url, query, asPost, asXml);
		}
		
		private WebResponse Send(string url, string data, bool asPost, bool asXml)
		{
			WebResponse				response = null;
			HttpWebRequest request = null;

			try
			{
				string getQuery = url;
				if (getQuery.Contains("?"))
                    getQuery += "&";
                else
                    getQuery += "?";

				string requestUrl = asPost ? url : string.Format("{0}{1}", getQuery, data);
				
				request = (HttpWebRequest)WebRequest.Create(requestUrl);

				// Explicit credentials are used only when both user and password are non-null.
				// Otherwise the process's default credentials are sent.
				if (_user != null && _password != null)
				{
					request.PreAuthenticate = true;
					request.Credentials = new NetworkCredential(_user, _password);
				}
				else
					request.Credentials = CredentialCache.DefaultCredentials;

				if(asPost)
				{
					request.Method = "POST";
					request.ContentType = asXml ? "text/xml" : "application/x-www-form-urlencoded";

					// Write the post request to the stream
					StreamWriter writer = new StreamWriter(request.GetRequestStream());
					writer.Write(data);
					writer.Close();
				}

				// 40000 ms is 40 seconds. Only WebException is wrapped below; other failures
				// propagate as-is.
				request.Timeout = 40000;
				request.KeepAlive = false;

				// Get the response
				response = request.GetResponse();
			}
			catch(WebException wex)
			{
				throw new OgcConnectorException("Unable to communicate with the OGC server", wex);
			}

			return response;
		}

		public IDbTransaction BeginTransaction(IsolationLevel il)
		{
			return null;
		}

		public IDbTransaction BeginTransaction()
		{
			return null;
		}

		public void ChangeDatabase(string databaseName)
		{
			
		}

		public void Close()
		{
			
		}

		public string ConnectionString
		{
			get
			{
				return _url;
			}
			set
			{
				_url = value;
			}
		}

		/// <summary>
		/// A fixed value. The HTTP requests use their own timeout, set in Send.
		/// </summary>
		public int ConnectionTimeout
		{
			get
			{
				return 2000;
			}
		}

		public IDbCommand CreateCommand()
		{
			return null;
		}

		public string Database
		{
			get
			{
				return _url;
			}
		}

		/// <summary>
		/// Reconnects with no credentials and the WMS service type, whatever was passed to the
		/// constructor.
		/// </summary>
		public void Open()
		{
			if(_url == null)
				return;

			OpenConnection(_url, null, null, ServiceType.WMS);
		}

		public ConnectionState State
		{
			get
			{
				if(_capabilities == null) return ConnectionState.Closed;
				return ConnectionState.Open;
			}
		}
		
		#region IDisposable Members

		public void Dispose()
		{
		}

		#endregion

		internal DataTable GetSchema(string p)
		{
			return null;
		}
	}
}
