/*
 * Starts a local WMS server on a free port and connects DataProvider to its URL. The test checks
 * the layer list from the capabilities, the size of a GetMap image, the error on an unknown layer,
 * and the SRS taken from the connection string.
 */
using System.Drawing;
using System.IO;
using System.Net;
using System.Net.Sockets;
using it.Soldevia.FX.DAL;
using it.Soldevia.FX.DAL.WMS;
using it.Soldevia.FX.Geo.Geometries;
using Xunit;

namespace Nettuno2K.Tests.Providers
{
    public class WmsProviderTests
    {
        /// <summary>
        /// Binding to port 0 lets the OS choose a free port, which is read back and then released
        /// for the server.
        /// </summary>
        private static int FreePort()
        {
            TcpListener l = new TcpListener(IPAddress.Loopback, 0);
            l.Start();
            int port = ((IPEndPoint)l.LocalEndpoint).Port;
            l.Stop();
            return port;
        }

        [Fact]
        public void CapabilitiesListTheLayersAndGetMapGivesTheAskedImage()
        {
            WmsServer.Server server = new WmsServer.Server(FreePort());
            server.Start();
            try
            {
                DataProvider dp = new DataProvider();
                dp.ConnectionDB = server.Url;
                // A null result from ConnectDB means the connection succeeded.
                Assert.Null(dp.ConnectDB());
                Assert.Equal(new[] { "Batimetria", "Costa" }, dp.GetListGeoTable().ConvertAll(t => t.TableName));
                // The second layer's GeometryColumn holds its SRS list, separated by tabs.
                Assert.Equal("EPSG:4326\tEPSG:32632", dp.GetListGeoTable()[1].GeometryColumn);

                // An extent 2 degrees wide and 1 degree high at 0.01 per pixel gives a 200 by 100
                // image.
                IGeoDataReader r = dp.ExecuteGeoDataReaderRaster("Costa", null, null, new Envelope(8, 10, 44, 45), 0.01, true, "4326");
                Assert.True(r.Read());
                using (Image img = Image.FromStream(new MemoryStream(r.GetBlob(0))))
                    Assert.Equal(new Size(200, 100), img.Size);

                // Relitti is not among the listed layers, so no row comes back and Error is set.
                r = dp.ExecuteGeoDataReaderRaster("Relitti", null, null, new Envelope(8, 10, 44, 45), 0.01, false, null);
                Assert.False(r.Read());
                Assert.NotNull(r.Error);

                OgcConnection cnn = new OgcConnection();
                // The SRS in the connection string is returned instead of the one passed as the
                // argument.
                cnn.ConnectionString = server.Url + "SRS=EPSG:32632";
                Assert.Equal("EPSG:32632", cnn.GetSRS("EPSG:4326"));
            }
            finally
            {
                server.Stop();
            }
        }
    }
}
