// Stand-in for: an OGC WMS 1.1.1 map server on the network (the program's "Add WMS layer" and the
// it.Soldevia.FX.DAL.WMS provider talk to one). It listens on 127.0.0.1 only, on the given port.
// GetCapabilities lists its own layers with its own URL; GetMap draws the asked BBOX at WIDTH x HEIGHT
// in the asked FORMAT; anything else gets a ServiceExceptionReport.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Globalization;
using System.IO;
using System.Net;
using System.Text;
using System.Threading;

namespace WmsServer
{
    /// <summary>
    /// Start opens the HttpListener and runs Listen on a background thread, which answers one
    /// request at a time until Stop closes the listener and GetContext throws. Answer reads the
    /// query string into a case-insensitive dictionary and hands it to Capabilities, GetMap or an
    /// exception report. Any exception thrown while answering is also sent back as a report, and
    /// Write always ends the response with status 200. Both layers, their extents and the SRS list
    /// are fixed in Layers, and GetMap accepts only the SRS keys of the first layer.
    /// </summary>
    public class Server
    {
        #region Layers
        private class WmsLayer
        {
            public string Name;
            public string Title;
            public Color Color;
            // Extent per SRS: minx, miny, maxx, maxy
            public Dictionary<string, double[]> Extents = new Dictionary<string, double[]>();
        }

        private static readonly List<WmsLayer> Layers = new List<WmsLayer>
        {
            new WmsLayer { Name = "Batimetria", Title = "Zone batimetriche", Color = Color.SteelBlue,
                Extents = { { "EPSG:4326", new double[] { 7.5, 43.5, 10.5, 44.6 } },
                            { "EPSG:32632", new double[] { 379000, 4817000, 619000, 4939000 } } } },
            new WmsLayer { Name = "Costa", Title = "Linea di costa", Color = Color.SandyBrown,
                Extents = { { "EPSG:4326", new double[] { 8.0, 44.2, 10.0, 44.6 } },
                            { "EPSG:32632", new double[] { 420000, 4895000, 580000, 4939000 } } } }
        };
        #endregion

        private readonly HttpListener _listener = new HttpListener();
        private readonly string _url;

        public Server(int port)
        {
            _url = "http://127.0.0.1:" + port + "/wms?";
            _listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
        }

        public string Url
        {
            get { return _url; }
        }

        public void Start()
        {
            _listener.Start();
            Thread t = new Thread(Listen);
            t.IsBackground = true;
            t.Start();
        }

        public void Stop()
        {
            _listener.Close();
        }

        private void Listen()
        {
            while (_listener.IsListening)
            {
                HttpListenerContext ctx;
                try
                {
                    ctx = _listener.GetContext();
                }
                catch (Exception)
                {
                    return;
                }
                try
                {
                    Answer(ctx);
                }
                catch (Exception ex)
                {
                    Write(ctx.Response, "application/vnd.ogc.se_xml", Encoding.UTF8.GetBytes(ExceptionReport(null, ex.Message)));
                }
            }
        }

        private void Answer(HttpListenerContext ctx)
        {
            Dictionary<string, string> q = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            foreach (string pair in ctx.Request.Url.Query.TrimStart('?').Split('&'))
            {
                int eq = pair.IndexOf('=');
                if (eq > 0)
                    q[Uri.UnescapeDataString(pair.Substring(0, eq))] = Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
            }
            string request;
            q.TryGetValue("REQUEST", out request);
            if (string.Equals(request, "GetCapabilities", StringComparison.OrdinalIgnoreCase))
                Write(ctx.Response, "application/vnd.ogc.wms_xml", Encoding.UTF8.GetBytes(Capabilities()));
            else if (string.Equals(request, "GetMap", StringComparison.OrdinalIgnoreCase))
                GetMap(ctx.Response, q);
            else
                Write(ctx.Response, "application/vnd.ogc.se_xml", Encoding.UTF8.GetBytes(ExceptionReport("OperationNotSupported", "Request not supported: " + request)));
        }

        #region GetCapabilities
        private string Capabilities()
        {
            StringBuilder sb = new StringBuilder();
            string online = "<OnlineResource xmlns:xlink=\"http://www.w3.org/1999/xlink\" xlink:type=\"simple\" xlink:href=\"" + SecurityElement(_url) + "\"/>";
            string dcp = "<DCPType><HTTP><Get>" + online + "</Get></HTTP></DCPType>";
            sb.Append("<?xml version=\"1.0\" encoding=\"UTF-8\"?>");
            sb.Append("<WMT_MS_Capabilities version=\"1.1.1\">");
            sb.Append("<Service><Name>OGC:WMS</Name><Title>WMS stand-in</Title>").Append(online).Append("</Service>");
            sb.Append("<Capability><Request>");
            sb.Append("<GetCapabilities><Format>application/vnd.ogc.wms_xml</Format>").Append(dcp).Append("</GetCapabilities>");
            sb.Append("<GetMap><Format>image/png</Format><Format>image/jpeg</Format>").Append(dcp).Append("</GetMap>");
            sb.Append("</Request><Exception><Format>application/vnd.ogc.se_xml</Format></Exception>");
            sb.Append("<Layer><Title>WMS stand-in</Title><SRS>EPSG:4326</SRS><SRS>EPSG:32632</SRS>");
            sb.Append(BBoxXml("LatLonBoundingBox", null, Layers[0].Extents["EPSG:4326"]));
            foreach (WmsLayer l in Layers)
            {
                sb.Append("<Layer queryable=\"0\"><Name>").Append(l.Name).Append("</Name><Title>").Append(l.Title).Append("</Title>");
                sb.Append(BBoxXml("LatLonBoundingBox", null, l.Extents["EPSG:4326"]));
                foreach (KeyValuePair<string, double[]> e in l.Extents)
                    sb.Append(BBoxXml("BoundingBox", e.Key, e.Value));
                sb.Append("<Style><Name>default</Name><Title>default</Title></Style></Layer>");
            }
            sb.Append("</Layer></Capability></WMT_MS_Capabilities>");
            return sb.ToString();
        }

        private static string BBoxXml(string element, string srs, double[] e)
        {
            return string.Format(CultureInfo.InvariantCulture, "<{0}{1} minx=\"{2}\" miny=\"{3}\" maxx=\"{4}\" maxy=\"{5}\"/>",
                element, srs == null ? "" : " SRS=\"" + srs + "\"", e[0], e[1], e[2], e[3]);
        }

        private static string SecurityElement(string s)
        {
            return s.Replace("&", "&amp;").Replace("\"", "&quot;").Replace("<", "&lt;");
        }
        #endregion

        #region GetMap
        private void GetMap(HttpListenerResponse response, Dictionary<string, string> q)
        {
            // STYLES, VERSION, SERVICE and EXCEPTIONS are never read, so a style name or an
            // EXCEPTIONS choice changes nothing; a WMS 1.1.1 server answers an undefined style
            // with StyleNotDefined and honours EXCEPTIONS.
            string layers, srs, bbox, format, w, h, transparent;
            q.TryGetValue("LAYERS", out layers);
            // CRS is taken when SRS is absent, but the box is still read as x,y; a WMS 1.3.0
            // server reads EPSG:4326 boxes in latitude, longitude order.
            if (!q.TryGetValue("SRS", out srs)) q.TryGetValue("CRS", out srs);
            q.TryGetValue("BBOX", out bbox);
            q.TryGetValue("FORMAT", out format);
            q.TryGetValue("WIDTH", out w);
            q.TryGetValue("HEIGHT", out h);
            q.TryGetValue("TRANSPARENT", out transparent);

            int width, height;
            string[] b = (bbox ?? "").Split(',');
            double[] box = new double[4];
            string error = null, code = null;
            if (!int.TryParse(w, out width) || !int.TryParse(h, out height) || width < 1 || height < 1 || width > 4096 || height > 4096)
            {
                error = "WIDTH and HEIGHT must be integers from 1 to 4096"; height = 0;
            }
            else if (b.Length != 4 || !double.TryParse(b[0], NumberStyles.Float, CultureInfo.InvariantCulture, out box[0])
                || !double.TryParse(b[1], NumberStyles.Float, CultureInfo.InvariantCulture, out box[1])
                || !double.TryParse(b[2], NumberStyles.Float, CultureInfo.InvariantCulture, out box[2])
                || !double.TryParse(b[3], NumberStyles.Float, CultureInfo.InvariantCulture, out box[3])
                || box[2] <= box[0] || box[3] <= box[1])
                error = "BBOX must be minx,miny,maxx,maxy";
            else if (srs == null || !Layers[0].Extents.ContainsKey(srs))
            {
                code = "InvalidSRS"; error = "SRS not offered: " + srs;
            }
            else if (format != "image/png" && format != "image/jpeg")
            {
                code = "InvalidFormat"; error = "FORMAT not offered: " + format;
            }

            List<WmsLayer> drawn = new List<WmsLayer>();
            if (error == null)
            {
                foreach (string name in (layers ?? "").Split(','))
                {
                    WmsLayer l = Layers.Find(x => x.Name == name);
                    if (l == null)
                    {
                        code = "LayerNotDefined"; error = "Layer not defined: " + name;
                        break;
                    }
                    drawn.Add(l);
                }
            }
            if (error != null)
            {
                Write(response, "application/vnd.ogc.se_xml", Encoding.UTF8.GetBytes(ExceptionReport(code, error)));
                return;
            }

            bool transp = format == "image/png" && string.Equals(transparent, "TRUE", StringComparison.OrdinalIgnoreCase);
            using (Bitmap bmp = new Bitmap(width, height, PixelFormat.Format32bppArgb))
            using (Graphics g = Graphics.FromImage(bmp))
            using (MemoryStream ms = new MemoryStream())
            {
                g.Clear(transp ? Color.Transparent : Color.White);
                double sx = width / (box[2] - box[0]);
                double sy = height / (box[3] - box[1]);
                // Each asked layer is drawn as its fixed extent rectangle, filled at alpha 160 and
                // outlined, with a grid on top, where a real server returns map data.
                foreach (WmsLayer l in drawn)
                {
                    double[] e = l.Extents[srs];
                    RectangleF r = RectangleF.FromLTRB((float)((e[0] - box[0]) * sx), (float)((box[3] - e[3]) * sy),
                        (float)((e[2] - box[0]) * sx), (float)((box[3] - e[1]) * sy));
                    using (Brush br = new SolidBrush(Color.FromArgb(160, l.Color)))
                        g.FillRectangle(br, r);
                    g.DrawRectangle(Pens.Black, r.X, r.Y, r.Width, r.Height);
                }
                // Grid every power-of-ten map units, so the picture follows the BBOX.
                double step = Math.Pow(10, Math.Floor(Math.Log10(box[2] - box[0])));
                for (double x = Math.Ceiling(box[0] / step) * step; x <= box[2]; x += step)
                    g.DrawLine(Pens.Gray, (float)((x - box[0]) * sx), 0, (float)((x - box[0]) * sx), height);
                for (double y = Math.Ceiling(box[1] / step) * step; y <= box[3]; y += step)
                    g.DrawLine(Pens.Gray, 0, (float)((box[3] - y) * sy), width, (float)((box[3] - y) * sy));
                bmp.Save(ms, format == "image/png" ? ImageFormat.Png : ImageFormat.Jpeg);
                Write(response, format, ms.ToArray());
            }
        }
        #endregion

        private static string ExceptionReport(string code, string message)
        {
            return "<?xml version=\"1.0\" encoding=\"UTF-8\"?><ServiceExceptionReport version=\"1.1.1\"><ServiceException"
                + (code == null ? "" : " code=\"" + code + "\"") + ">" + SecurityElement(message) + "</ServiceException></ServiceExceptionReport>";
        }

        private static void Write(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.StatusCode = 200;
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            response.OutputStream.Close();
        }

        /// <summary>
        /// WmsServer.exe PORT: serves until the process is ended.
        /// </summary>
        public static void Main(string[] args)
        {
            int port;
            if (args.Length != 1 || !int.TryParse(args[0], out port))
            {
                Console.Error.WriteLine("usage: mono WmsServer.exe PORT");
                Environment.Exit(2);
                return;
            }
            Server server = new Server(port);
            server.Start();
            Console.WriteLine("WMS stand-in on " + server.Url);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
