/*
 * Checks whether any active TCP listener on this machine uses a given port; UDP bindings and
 * established connections are not examined.
 */
using System.Net;
using System.Net.NetworkInformation;

namespace BundleGUI.helpers
{
	class PortHelper
	{
		public static bool IsPortInUse(int port)
		{
			var inUse = false;

			var ipProperties = IPGlobalProperties.GetIPGlobalProperties();
			var listeners = ipProperties.GetActiveTcpListeners();
			foreach (IPEndPoint endPoint in listeners)
			{
				if (endPoint.Port == port)
				{
					inUse = true;
					break;
				}
			}

			return inUse;
		}
	}
}
