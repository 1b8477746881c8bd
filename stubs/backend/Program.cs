// Stand-in for the game maker's web backend (web configurator, ad files and review collector).
// The game's URLs stay as they are: the game is started with HTTP_PROXY=http://127.0.0.1:PORT, so its
// requests come here in proxy form ("GET http://backend.example/apps/... HTTP/1.1").
// GET serves the file of the data folder at the URL's path; a POST to /apps/reviews/collector.php
// appends the posted form (app, review) to reviews.log beside the data folder.
//
// Usage: backend [PORT] [DATA_DIR]   (PORT 8085 by default, 0 for a free one; DATA_DIR www/ by default)

using System.Net;
using System.Net.Sockets;
using System.Text;

namespace Backend;

public static class Program
{
    const string ReviewPath = "/apps/reviews/collector.php";

    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 8085;
        string data = args.Length > 1 ? args[1] : Path.Combine(AppContext.BaseDirectory, "www");
        TcpListener listener = Start(port, data);
        Console.WriteLine("backend listening on " + listener.LocalEndpoint + ", serving " + Path.GetFullPath(data));
        Thread.Sleep(Timeout.Infinite);
        return 0;
    }

    // Listens on 127.0.0.1 until the listener is stopped.
    public static TcpListener Start(int port, string data)
    {
        var listener = new TcpListener(IPAddress.Loopback, port);
        listener.Start();
        string root = Path.GetFullPath(data).TrimEnd('/') + "/";
        Task.Run(async () =>
        {
            while (true)
            {
                TcpClient client;
                try
                {
                    client = await listener.AcceptTcpClientAsync();
                }
                catch (Exception)
                {
                    return;
                }
                _ = Task.Run(() => Serve(client, root));
            }
        });
        return listener;
    }

    static void Serve(TcpClient client, string root)
    {
        using (client)
        {
            try
            {
                NetworkStream stream = client.GetStream();
                stream.ReadTimeout = 10000;
                var reader = new StreamReader(stream, Encoding.Latin1);
                string[] request = (reader.ReadLine() ?? "").Split(' ');
                int length = 0;
                string? line;
                while (!string.IsNullOrEmpty(line = reader.ReadLine()))
                {
                    if (line.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase))
                        length = int.Parse(line[15..].Trim());
                }
                var body = new char[length];
                for (int read = 0; read < length;)
                    read += reader.Read(body, read, length - read);

                (int status, byte[] content) = Handle(request[0], new Uri(new Uri("http://backend/"), request[1]).AbsolutePath, new string(body), root);
                string head = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : "Error") + "\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
                stream.Write(Encoding.ASCII.GetBytes(head));
                stream.Write(content);
                Console.WriteLine(request[0] + " " + request[1] + " " + status);
            }
            catch (Exception e)
            {
                Console.Error.WriteLine("backend: " + e.Message);
            }
        }
    }

    static (int, byte[]) Handle(string method, string path, string body, string root)
    {
        if (method == "POST" && path == ReviewPath)
        {
            var form = body.Split('&').Select(p => p.Split('=', 2)).ToDictionary(p => WebUtility.UrlDecode(p[0]), p => WebUtility.UrlDecode(p.Length > 1 ? p[1] : ""));
            string review = "app=" + form.GetValueOrDefault("app") + "\treview=" + form.GetValueOrDefault("review")?.ReplaceLineEndings(" ");
            File.AppendAllText(Path.Combine(root, "..", "reviews.log"), review + "\n");
            Console.WriteLine("review " + review);
            return (200, Encoding.UTF8.GetBytes("ok"));
        }
        string file = Path.GetFullPath(root + Uri.UnescapeDataString(path).TrimStart('/'));
        if (method != "GET" || !file.StartsWith(root, StringComparison.Ordinal) || !File.Exists(file))
            return (404, Encoding.UTF8.GetBytes("not found"));
        return (200, File.ReadAllBytes(file));
    }
}
