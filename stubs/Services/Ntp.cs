// Stand-in for an NTP time server (InternetTime, "pool.ntp.org" on UDP port 123 → config "NtpHost"):
// on UDP 127.0.0.1:123 each client request (48 bytes, mode 3) gets a server reply (mode 4, stratum 1,
// reference "LOCL") with this machine's UTC clock: the request's transmit time as the originate time,
// and the receive and transmit times, as NTP's seconds and fractions since 1900.
using System.Net;
using System.Net.Sockets;

static class Ntp
{
    public static void Map(WebApplication app)
    {
        UdpClient udp;
        try { udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, 123)); }
        catch (SocketException e)
        {
            app.Logger.LogWarning("NTP stand-in not started: UDP port 123 is not to be had ({Reason})", e.Message);
            return;
        }
        app.Lifetime.ApplicationStopping.Register(udp.Dispose);
        _ = Task.Run(async () =>
        {
            while (true)
            {
                UdpReceiveResult request;
                try { request = await udp.ReceiveAsync(); }
                catch (ObjectDisposedException) { return; }
                catch (SocketException) { continue; }
                var q = request.Buffer;
                if (q.Length < 48 || (q[0] & 7) != 3) continue;
                var received = DateTime.UtcNow;
                var r = new byte[48];
                r[0] = (byte)(q[0] & 0x38 | 4);          // no leap warning, the client's version, server mode
                r[1] = 1;                                  // stratum: a reference clock
                r[2] = q[2];                               // poll interval as asked
                r[3] = unchecked((byte)-20);               // precision about a microsecond
                "LOCL"u8.CopyTo(r.AsSpan(12));
                Timestamp(received, r, 16);                // reference time
                Array.Copy(q, 40, r, 24, 8);               // originate: the client's transmit time
                Timestamp(received, r, 32);                // receive time
                Timestamp(DateTime.UtcNow, r, 40);         // transmit time
                try { await udp.SendAsync(r, r.Length, request.RemoteEndPoint); } catch (SocketException) { }
            }
        });
    }

    static void Timestamp(DateTime utc, byte[] b, int at)
    {
        var t = utc - new DateTime(1900, 1, 1, 0, 0, 0, DateTimeKind.Utc);
        ulong seconds = (ulong)t.Ticks / TimeSpan.TicksPerSecond;
        ulong fraction = ((ulong)t.Ticks % TimeSpan.TicksPerSecond << 32) / TimeSpan.TicksPerSecond;
        for (int i = 0; i < 4; i++)
        {
            b[at + 3 - i] = (byte)(seconds >> 8 * i);
            b[at + 7 - i] = (byte)(fraction >> 8 * i);
        }
    }
}
