// The maker's backend stand-in, run in this process on the 127.0.0.1 port that HTTP_PROXY names for every test:
// a test that wants it starts it, else the game's calls are refused at once.
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Runtime.CompilerServices;

public sealed class WebBackend : IDisposable
{
    static readonly int Port = FreePort();
    public static readonly string Www = Path.Combine(AppContext.BaseDirectory, "www");
    readonly TcpListener listener;
    public readonly string ReviewLog;

    [ModuleInitializer]
    internal static void SetProxy()
    {
        Environment.SetEnvironmentVariable("HTTP_PROXY", "http://127.0.0.1:" + Port);
    }

    // Serves the backend's folder, or a copy of it with the configuration JSON given.
    public WebBackend(string config = null)
    {
        string www = Www;
        if (config != null)
        {
            www = Path.Combine(Path.GetTempPath(), "backend-" + Guid.NewGuid().ToString("N"), "www");
            foreach (string file in Directory.GetFiles(Www, "*", SearchOption.AllDirectories))
            {
                string copy = www + file.Substring(Www.Length);
                Directory.CreateDirectory(Path.GetDirectoryName(copy));
                File.Copy(file, copy);
            }
            File.WriteAllText(Path.Combine(www, "apps/webconfigurator/android/api_v3.php"), config);
        }
        ReviewLog = Path.Combine(www, "..", "reviews.log");
        listener = Backend.Program.Start(Port, www);
    }

    public void Dispose()
    {
        listener.Stop();
    }

    static int FreePort()
    {
        TcpListener l = new TcpListener(IPAddress.Loopback, 0);
        l.Start();
        int port = ((IPEndPoint)l.LocalEndpoint).Port;
        l.Stop();
        return port;
    }
}
