/*
 * Checks that PortHelper.IsPortInUse sees a loopback listener on a system-chosen port while it
 * runs and reports the port free once it stops.
 */
using System.Net;
using System.Net.Sockets;
using BundleGUI.helpers;
using Xunit;

namespace Tests
{
    public class PortHelperTests
    {
        [Fact]
        public void IsPortInUse_FollowsAListenerOnThePort()
        {
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            int port = ((IPEndPoint)listener.LocalEndpoint).Port;

            Assert.True(PortHelper.IsPortInUse(port));
            listener.Stop();
            Assert.False(PortHelper.IsPortInUse(port));
        }
    }
}
