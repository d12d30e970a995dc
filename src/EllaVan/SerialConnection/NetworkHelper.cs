/*
 * Reports the local machine's LAN address as text. When the OS says a network is available, it
 * resolves the host's own name through DNS and returns the first IPv4 address found, in resolver
 * order. If there is no network, no IPv4 entry or any exception, it returns the fixed placeholder
 * text instead.
 */
using System;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;

namespace EllaVan.SerialConnection
{
    public static class NetworkHelper
    {
        /// <summary>
        /// Gets the first IPv4 address of the local host, or "No Network" when none is available.
        /// </summary>
        public static string IPAddressLAN
        {
            get
            {
                try
                {
                    if (NetworkInterface.GetIsNetworkAvailable())
                    {
                        var host = Dns.GetHostEntry(Dns.GetHostName());
                        foreach (var ip in host.AddressList)
                        {
                            // IPv6 entries are skipped, so a host with only IPv6 addresses also
                            // gets the placeholder.
                            if (ip.AddressFamily == AddressFamily.InterNetwork)
                            {
                                return ip.ToString();
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // Lookup failures are printed to the console and swallowed, so the getter
                    // never throws.
                    Console.WriteLine(ex.ToString());
                }
                return "No Network";
            }
        }
    }
}
