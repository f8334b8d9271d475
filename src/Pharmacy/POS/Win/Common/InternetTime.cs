using System;
using System.Net;
using System.Net.Sockets;

namespace Pharmacy.POS.Win.Common
{
    public static class InternetTime
    {
        /// <summary>
        /// Asks the NTP server named by the NtpHost setting for the time. Any failure returns null,
        /// including a missing setting, a DNS error or no reply within 3 seconds.
        /// </summary>
        public static DateTimeOffset? GetCurrentInternetTime()
        {
            try
            {
                // NTP client
                byte[] ntpData = new byte[48]; // NTP request message
                ntpData[0] = 0x1B;             // Set the first byte of the message

                // Set the destination IP address and port
                IPEndPoint ipEndPoint = new IPEndPoint(Dns.GetHostEntry(System.Configuration.ConfigurationManager.AppSettings["NtpHost"]).AddressList[0], 123);
                Socket socket = new Socket(AddressFamily.InterNetwork, SocketType.Dgram, ProtocolType.Udp);
                socket.Connect(ipEndPoint);
                // Without this, Receive could wait forever; on timeout it throws and the catch
                // returns null.
                socket.ReceiveTimeout = 3000;

                // Send the request to get the network time
                socket.Send(ntpData);
                socket.Receive(ntpData);
                socket.Close();

                // Parse the retrieved data

                // Extract the network time
                ulong intPart = (ulong)ntpData[40] << 24 | (ulong)ntpData[41] << 16 | (ulong)ntpData[42] << 8 | ntpData[43];
                ulong fractPart = (ulong)ntpData[44] << 24 | (ulong)ntpData[45] << 16 | (ulong)ntpData[46] << 8 | ntpData[47];
                // Bytes 40-43 are whole seconds since 1900 and bytes 44-47 are a fraction of 2^32.
                // For example, a fraction of 0x80000000 adds 500 ms.
                ulong milliseconds = (intPart * 1000) + ((fractPart * 1000) / 0x100000000L);

                DateTime up001 = new DateTime(1900, 1, 1).AddMilliseconds((long)milliseconds);
                // The 1900 base has an unspecified kind, which ToLocalTime treats as UTC.
                return up001.ToLocalTime();
            }
            catch
            {
                return null;
            }
        }
    }
}
