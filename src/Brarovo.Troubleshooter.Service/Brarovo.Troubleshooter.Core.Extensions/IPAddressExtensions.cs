/*
 * Tests whether an address is IPv4 multicast.
 */
using System.Net;
using System.Net.Sockets;

namespace Brarovo.Troubleshooter.Core.Extensions
{
    public static class IPAddressExtensions
    {
        /// <summary>
        /// Адрес IPv4 из диапазона multicast 224.0.0.0/4 (224.0.0.0 - 239.255.255.255).
        /// </summary>
        public static bool IsMulticastIpv4(this IPAddress address)
        {
            // The top four bits of the first byte must be 1110: 239 gives 0xE0 (true), while 240
            // gives 0xF0 (false).
            return address.AddressFamily == AddressFamily.InterNetwork && (address.GetAddressBytes()[0] & 0xF0) == 0xE0;
        }
    }
}
