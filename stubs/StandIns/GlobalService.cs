// Stand-in for the server's CheGlobalService web service (its generated client class), which is
// not available here: answers for this machine, i.e. the client and the "server" are the same host.
using System.Globalization;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace CheGlobalService
{
    public class GlobalService
    {
        /// <summary>The current date and time, as "yyyy-MM-dd HH:mm:ss" (DateTime.Parse reads it back).</summary>
        public string GetGeneral()
        {
            return System.DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
        }

        /// <summary>The first non-loopback IPv4 address of an up interface, else 127.0.0.1.</summary>
        public string GetClientIpAddress()
        {
            var ip = NetworkInterface.GetAllNetworkInterfaces()
                .Where(n => n.OperationalStatus == OperationalStatus.Up)
                .SelectMany(n => n.GetIPProperties().UnicastAddresses.Select(a => a.Address))
                .FirstOrDefault(a => a.AddressFamily == AddressFamily.InterNetwork && !IPAddress.IsLoopback(a));
            return (ip ?? IPAddress.Loopback).ToString();
        }
    }
}
