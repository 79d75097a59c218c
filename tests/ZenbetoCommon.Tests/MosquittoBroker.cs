using System.Diagnostics;
using System.Net;
using System.Net.Sockets;

namespace ZenbetoCommon.Tests;

/// <summary>
/// Starts Debian's mosquitto on a free loopback port for the tests of one class, and stops it after.
/// </summary>
public sealed class MosquittoBroker : IDisposable
{
    private readonly Process _process;

    public MosquittoBroker()
    {
        // Port 0 lets the OS pick a free port. The listener is stopped so mosquitto can bind it,
        // though another process could take the port first.
        var listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        Port = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();

        string config = Path.Combine(Path.GetTempPath(), $"mosquitto-{Port}.conf");
        File.WriteAllText(config, $"listener {Port} 127.0.0.1\nallow_anonymous true\n");
        // The /usr/sbin path is preferred; otherwise the PATH lookup is used.
        _process = Process.Start(new ProcessStartInfo(File.Exists("/usr/sbin/mosquitto") ? "/usr/sbin/mosquitto" : "mosquitto", $"-c {config}") { UseShellExecute = false });

        // A connect is tried every 100 ms. Once 10 s have passed, the filter no longer matches and
        // the SocketException propagates.
        for (var until = DateTime.UtcNow.AddSeconds(10); ; Thread.Sleep(100))
        {
            try
            {
                using (new TcpClient("127.0.0.1", Port))
                    return;
            }
            catch (SocketException) when (DateTime.UtcNow < until)
            {
            }
        }
    }

    public int Port { get; }

    public void Dispose()
    {
        if (!_process.HasExited)
            _process.Kill();
        // The wait lets the process exit before its config file is deleted.
        _process.WaitForExit(5000);
        File.Delete(Path.Combine(Path.GetTempPath(), $"mosquitto-{Port}.conf"));
    }
}
