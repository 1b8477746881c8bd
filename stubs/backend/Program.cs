// Stand-in for the game maker's web backend (web configurator, ad images and review collector).
// The game's URLs (http://backend.example/apps/...) stay as they are: the host process is started
// with HTTP_PROXY=http://127.0.0.1:PORT, so HttpClient sends proxy-form requests
// ("GET http://backend.example/apps/... HTTP/1.1") here. Origin-form requests ("GET /apps/...")
// are accepted too. GET serves files under the data folder (www/), POST to
// /apps/reviews/collector.php appends the review to a log file.
//
// Usage: backend [PORT] [DATA_DIR]
//   PORT      first argument, else env BACKEND_PORT, else 8085 (bound to 127.0.0.1 only)
//   DATA_DIR  second argument, else stubs/backend/www (found from the executable or the project dir)
//   env BACKEND_REVIEWS  review log file, else stubs/backend/reviews.log

using System.Net;
using System.Net.Sockets;
using System.Runtime.InteropServices;
using System.Text;

namespace Backend;

public static class Program
{
    const int DefaultPort = 8085;
    const string ReviewPath = "/apps/reviews/collector.php";
    const int MaxHeaderBytes = 64 * 1024;
    const int MaxBodyBytes = 1024 * 1024;
    static readonly TimeSpan IoTimeout = TimeSpan.FromSeconds(15);

    static string _dataDir = "";
    static string _reviewsFile = "";
    static readonly object ReviewLock = new();
    static readonly object ConsoleLock = new();

    public static async Task<int> Main(string[] args)
    {
        int port = DefaultPort;
        string? portText = args.Length > 0 ? args[0] : Environment.GetEnvironmentVariable("BACKEND_PORT");
        if (!string.IsNullOrWhiteSpace(portText))
        {
            if (!int.TryParse(portText, out port) || port < 0 || port > 65535)
            {
                Console.Error.WriteLine($"backend: invalid port '{portText}'");
                return 2;
            }
        }

        string projectDir = FindProjectDir();
        _dataDir = Path.GetFullPath(args.Length > 1 ? args[1] : Path.Combine(projectDir, "www"));
        string? reviewsEnv = Environment.GetEnvironmentVariable("BACKEND_REVIEWS");
        _reviewsFile = Path.GetFullPath(!string.IsNullOrWhiteSpace(reviewsEnv) ? reviewsEnv : Path.Combine(projectDir, "reviews.log"));

        if (!Directory.Exists(_dataDir))
        {
            Console.Error.WriteLine($"backend: data folder not found: {_dataDir}");
            return 2;
        }

        // Ctrl+C and SIGTERM stop the accept loop. The cancel is queued, not run inline: run on the
        // signal thread, the rest of Main would dispose the registration from inside its own handler.
        using var cts = new CancellationTokenSource();
        void RequestStop() => ThreadPool.QueueUserWorkItem(_ => cts.Cancel());
        Console.CancelKeyPress += (_, e) => { e.Cancel = true; RequestStop(); };
        using var sigterm = PosixSignalRegistration.Create(PosixSignal.SIGTERM, ctx => { ctx.Cancel = true; RequestStop(); });

        var listener = new TcpListener(IPAddress.Loopback, port);
        try
        {
            listener.Start();
        }
        catch (SocketException e)
        {
            Console.Error.WriteLine($"backend: cannot listen on 127.0.0.1:{port}: {e.Message}");
            return 1;
        }

        int boundPort = ((IPEndPoint)listener.LocalEndpoint).Port;
        Out($"backend listening on 127.0.0.1:{boundPort}");
        Out($"data folder: {_dataDir}");
        Out($"reviews file: {_reviewsFile}");

        try
        {
            while (!cts.IsCancellationRequested)
            {
                TcpClient client = await listener.AcceptTcpClientAsync(cts.Token);
                _ = Task.Run(() => HandleClientAsync(client, cts.Token));
            }
        }
        catch (OperationCanceledException)
        {
        }
        finally
        {
            listener.Stop();
        }

        Out("backend stopped");
        return 0;
    }

    // The folder holding backend.csproj: searched upwards from the executable, then from the
    // current directory (also as stubs/backend below it). Falls back to the executable's folder.
    static string FindProjectDir()
    {
        foreach (string start in new[] { AppContext.BaseDirectory, Directory.GetCurrentDirectory() })
        {
            for (var dir = new DirectoryInfo(start); dir != null; dir = dir.Parent)
            {
                if (File.Exists(Path.Combine(dir.FullName, "backend.csproj")))
                    return dir.FullName;
                string nested = Path.Combine(dir.FullName, "stubs", "backend");
                if (File.Exists(Path.Combine(nested, "backend.csproj")))
                    return nested;
            }
        }
        return AppContext.BaseDirectory;
    }

    sealed class Request
    {
        public string Method = "";
        public string Target = "";
        public string Path = "/";
        public string Query = "";
        public Dictionary<string, string> Headers = new(StringComparer.OrdinalIgnoreCase);
        public byte[] Body = Array.Empty<byte>();
    }

    sealed class BadRequestException(int status, string message) : Exception(message)
    {
        public int Status { get; } = status;
    }

    static async Task HandleClientAsync(TcpClient client, CancellationToken stop)
    {
        using (client)
        {
            string logTarget = "?";
            string method = "?";
            try
            {
                client.NoDelay = true;
                using var timeout = CancellationTokenSource.CreateLinkedTokenSource(stop);
                timeout.CancelAfter(IoTimeout);
                NetworkStream stream = client.GetStream();

                Request req;
                try
                {
                    req = await ReadRequestAsync(stream, timeout.Token);
                }
                catch (BadRequestException e)
                {
                    await WriteResponseAsync(stream, e.Status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(e.Message + "\n"), false, timeout.Token);
                    Out($"{method} {logTarget} {e.Status}");
                    return;
                }

                method = req.Method;
                logTarget = req.Path + (req.Query.Length > 0 ? "?" + req.Query : "");
                (int status, string type, byte[] body, string? extraHeaders) = Handle(req);
                await WriteResponseAsync(stream, status, type, body, req.Method == "HEAD", timeout.Token, extraHeaders);
                Out($"{method} {logTarget} {status}");
            }
            catch (OperationCanceledException)
            {
            }
            catch (IOException)
            {
            }
            catch (SocketException)
            {
            }
            catch (Exception e)
            {
                Err($"backend: error on {method} {logTarget}: {e.Message}");
            }
        }
    }

    static async Task<Request> ReadRequestAsync(NetworkStream stream, CancellationToken ct)
    {
        // Read until the end of the header block.
        var buffer = new List<byte>(4096);
        var chunk = new byte[8192];
        int headerEnd = -1;
        while (headerEnd < 0)
        {
            int n = await stream.ReadAsync(chunk, ct);
            if (n == 0)
                throw new IOException("connection closed before the request was complete");
            buffer.AddRange(chunk.AsSpan(0, n));
            headerEnd = IndexOfHeaderEnd(buffer);
            if (headerEnd < 0 && buffer.Count > MaxHeaderBytes)
                throw new BadRequestException(431, "request header too large");
        }

        byte[] all = buffer.ToArray();
        string head = Encoding.Latin1.GetString(all, 0, headerEnd);
        int bodyStart = headerEnd + 4;
        var leftover = new MemoryStream();
        leftover.Write(all, bodyStart, all.Length - bodyStart);

        string[] lines = head.Split("\r\n");
        string[] requestLine = lines[0].Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (requestLine.Length != 3 || !requestLine[2].StartsWith("HTTP/1.", StringComparison.Ordinal))
            throw new BadRequestException(400, "bad request line");

        var req = new Request { Method = requestLine[0].ToUpperInvariant(), Target = requestLine[1] };
        for (int i = 1; i < lines.Length; i++)
        {
            int colon = lines[i].IndexOf(':');
            if (colon <= 0)
                continue;
            string name = lines[i][..colon].Trim();
            string value = lines[i][(colon + 1)..].Trim();
            req.Headers[name] = req.Headers.TryGetValue(name, out string? prev) ? prev + ", " + value : value;
        }

        (req.Path, req.Query) = SplitTarget(req.Target);

        // Body: Content-Length or chunked.
        if (req.Headers.TryGetValue("Expect", out string? expect) && expect.Equals("100-continue", StringComparison.OrdinalIgnoreCase))
        {
            byte[] cont = Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n");
            await stream.WriteAsync(cont, ct);
        }

        if (req.Headers.TryGetValue("Transfer-Encoding", out string? te) && te.Contains("chunked", StringComparison.OrdinalIgnoreCase))
        {
            req.Body = await ReadChunkedAsync(stream, leftover, ct);
        }
        else if (req.Headers.TryGetValue("Content-Length", out string? cl))
        {
            if (!long.TryParse(cl, out long length) || length < 0)
                throw new BadRequestException(400, "bad Content-Length");
            if (length > MaxBodyBytes)
                throw new BadRequestException(413, "request body too large");
            var body = new byte[length];
            leftover.Position = 0;
            int have = leftover.Read(body, 0, (int)Math.Min(length, leftover.Length));
            while (have < length)
            {
                int n = await stream.ReadAsync(body.AsMemory(have), ct);
                if (n == 0)
                    throw new IOException("connection closed inside the request body");
                have += n;
            }
            req.Body = body;
        }

        return req;
    }

    static int IndexOfHeaderEnd(List<byte> b)
    {
        for (int i = 0; i + 3 < b.Count; i++)
            if (b[i] == '\r' && b[i + 1] == '\n' && b[i + 2] == '\r' && b[i + 3] == '\n')
                return i;
        return -1;
    }

    static async Task<byte[]> ReadChunkedAsync(NetworkStream stream, MemoryStream leftover, CancellationToken ct)
    {
        // Gather the raw bytes into one buffer, decoding chunks as they become complete.
        var raw = new MemoryStream();
        leftover.Position = 0;
        leftover.CopyTo(raw);
        var body = new MemoryStream();
        int pos = 0;
        var chunk = new byte[8192];

        async Task<bool> More()
        {
            int n = await stream.ReadAsync(chunk, ct);
            if (n == 0)
                return false;
            raw.Write(chunk, 0, n);
            if (raw.Length > MaxBodyBytes * 2L)
                throw new BadRequestException(413, "request body too large");
            return true;
        }

        int FindCrlf(int from)
        {
            byte[] data = raw.GetBuffer();
            for (int i = from; i + 1 < raw.Length; i++)
                if (data[i] == '\r' && data[i + 1] == '\n')
                    return i;
            return -1;
        }

        while (true)
        {
            int eol;
            while ((eol = FindCrlf(pos)) < 0)
                if (!await More())
                    throw new IOException("connection closed inside a chunk header");
            string sizeText = Encoding.ASCII.GetString(raw.GetBuffer(), pos, eol - pos).Split(';')[0].Trim();
            if (!int.TryParse(sizeText, System.Globalization.NumberStyles.HexNumber, null, out int size) || size < 0)
                throw new BadRequestException(400, "bad chunk size");
            pos = eol + 2;
            if (size == 0)
                break; // trailers, if any, are ignored
            if (body.Length + size > MaxBodyBytes)
                throw new BadRequestException(413, "request body too large");
            while (raw.Length < pos + size + 2)
                if (!await More())
                    throw new IOException("connection closed inside a chunk");
            body.Write(raw.GetBuffer(), pos, size);
            pos += size + 2;
        }
        return body.ToArray();
    }

    // Accepts origin-form ("/apps/x?y") and absolute/proxy-form ("http://host/apps/x?y").
    static (string path, string query) SplitTarget(string target)
    {
        string rest = target;
        int scheme = rest.IndexOf("://", StringComparison.Ordinal);
        if (scheme > 0 && !rest.StartsWith('/'))
        {
            int slash = rest.IndexOf('/', scheme + 3);
            int q0 = rest.IndexOf('?', scheme + 3);
            if (slash < 0 || (q0 >= 0 && q0 < slash))
                rest = "/" + (q0 >= 0 ? rest[q0..] : "");
            else
                rest = rest[slash..];
        }
        else if (!rest.StartsWith('/'))
        {
            throw new BadRequestException(400, "unsupported request target");
        }

        int hash = rest.IndexOf('#');
        if (hash >= 0)
            rest = rest[..hash];
        int q = rest.IndexOf('?');
        return q >= 0 ? (rest[..q], rest[(q + 1)..]) : (rest, "");
    }

    static (int status, string type, byte[] body, string? extraHeaders) Handle(Request req)
    {
        string path;
        try
        {
            path = Uri.UnescapeDataString(req.Path);
        }
        catch (UriFormatException)
        {
            return Text(400, "bad path");
        }

        if (req.Method == "POST")
        {
            if (path == ReviewPath)
                return HandleReview(req);
            return (405, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("method not allowed\n"), "Allow: GET, HEAD\r\n");
        }

        if (req.Method != "GET" && req.Method != "HEAD")
            return (405, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes("method not allowed\n"), "Allow: GET, HEAD, POST\r\n");

        if (path.Contains('\0') || path.Contains('\\'))
            return Text(400, "bad path");

        string root = _dataDir.EndsWith(Path.DirectorySeparatorChar) ? _dataDir : _dataDir + Path.DirectorySeparatorChar;
        string full;
        try
        {
            full = Path.GetFullPath(Path.Combine(root, path.TrimStart('/')));
        }
        catch (Exception)
        {
            return Text(400, "bad path");
        }
        if (!full.StartsWith(root, StringComparison.Ordinal))
            return Text(403, "forbidden");
        if (!File.Exists(full))
            return Text(404, "not found");

        byte[] data;
        try
        {
            data = File.ReadAllBytes(full);
        }
        catch (Exception)
        {
            return Text(403, "forbidden");
        }
        return (200, ContentType(full), data, null);
    }

    static (int, string, byte[], string?) HandleReview(Request req)
    {
        string contentType = req.Headers.TryGetValue("Content-Type", out string? ct) ? ct : "";
        Dictionary<string, string> fields;
        if (contentType.StartsWith("multipart/form-data", StringComparison.OrdinalIgnoreCase))
            fields = ParseMultipart(req.Body, contentType);
        else
            fields = ParseUrlEncoded(Encoding.UTF8.GetString(req.Body));

        string app = fields.TryGetValue("app", out string? a) ? a : "";
        string review = fields.TryGetValue("review", out string? r) ? r : "";
        string appLine = OneLine(app);
        string reviewLine = OneLine(review);

        try
        {
            lock (ReviewLock)
            {
                string? dir = Path.GetDirectoryName(_reviewsFile);
                if (!string.IsNullOrEmpty(dir))
                    Directory.CreateDirectory(dir);
                File.AppendAllText(_reviewsFile,
                    $"{DateTime.UtcNow:yyyy-MM-ddTHH:mm:ssZ}\tapp={appLine}\treview={reviewLine}\n", new UTF8Encoding(false));
            }
        }
        catch (Exception e)
        {
            Err($"backend: cannot write {_reviewsFile}: {e.Message}");
            return Text(500, "cannot store review");
        }

        Out($"review from {appLine}: {reviewLine}");
        return Text(200, "ok");
    }

    static Dictionary<string, string> ParseUrlEncoded(string body)
    {
        var fields = new Dictionary<string, string>(StringComparer.Ordinal);
        foreach (string pair in body.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            string name = Decode(eq >= 0 ? pair[..eq] : pair);
            string value = eq >= 0 ? Decode(pair[(eq + 1)..]) : "";
            fields.TryAdd(name, value);
        }
        return fields;
    }

    static string Decode(string s) => WebUtility.UrlDecode(s) ?? "";

    // Minimal multipart/form-data reader (text fields only), in case a client posts the form that way.
    static Dictionary<string, string> ParseMultipart(byte[] body, string contentType)
    {
        var fields = new Dictionary<string, string>(StringComparer.Ordinal);
        string? boundary = null;
        foreach (string part in contentType.Split(';'))
        {
            string p = part.Trim();
            if (p.StartsWith("boundary=", StringComparison.OrdinalIgnoreCase))
                boundary = p["boundary=".Length..].Trim('"');
        }
        if (string.IsNullOrEmpty(boundary))
            return fields;

        string text = Encoding.UTF8.GetString(body);
        foreach (string section in text.Split("--" + boundary))
        {
            int split = section.IndexOf("\r\n\r\n", StringComparison.Ordinal);
            if (split < 0)
                continue;
            string headers = section[..split];
            string value = section[(split + 4)..];
            if (value.EndsWith("\r\n", StringComparison.Ordinal))
                value = value[..^2];
            int nameAt = headers.IndexOf("name=\"", StringComparison.OrdinalIgnoreCase);
            if (nameAt < 0)
                continue;
            int start = nameAt + 6;
            int end = headers.IndexOf('"', start);
            if (end < 0)
                continue;
            fields.TryAdd(headers[start..end], value);
        }
        return fields;
    }

    // Keeps a log entry on one line: escapes backslashes, line breaks and other control characters.
    static string OneLine(string s)
    {
        var sb = new StringBuilder(s.Length);
        foreach (char c in s)
        {
            switch (c)
            {
                case '\\': sb.Append("\\\\"); break;
                case '\n': sb.Append("\\n"); break;
                case '\r': sb.Append("\\r"); break;
                case '\t': sb.Append("\\t"); break;
                default:
                    if (char.IsControl(c))
                        sb.Append($"\\u{(int)c:x4}");
                    else
                        sb.Append(c);
                    break;
            }
        }
        return sb.ToString();
    }

    static string ContentType(string file) => Path.GetExtension(file).ToLowerInvariant() switch
    {
        ".php" or ".json" => "application/json",
        ".jpg" or ".jpeg" => "image/jpeg",
        ".png" => "image/png",
        ".mp4" => "video/mp4",
        ".txt" => "text/plain; charset=utf-8",
        _ => "application/octet-stream",
    };

    static (int, string, byte[], string?) Text(int status, string message) =>
        (status, "text/plain; charset=utf-8", Encoding.UTF8.GetBytes(message + "\n"), null);

    static async Task WriteResponseAsync(NetworkStream stream, int status, string contentType, byte[] body, bool headOnly,
        CancellationToken ct, string? extraHeaders = null)
    {
        var head = new StringBuilder();
        head.Append("HTTP/1.1 ").Append(status).Append(' ').Append(Reason(status)).Append("\r\n");
        head.Append("Content-Type: ").Append(contentType).Append("\r\n");
        head.Append("Content-Length: ").Append(body.Length).Append("\r\n");
        head.Append("Cache-Control: no-store\r\n");
        head.Append("Connection: close\r\n");
        if (extraHeaders != null)
            head.Append(extraHeaders);
        head.Append("\r\n");
        await stream.WriteAsync(Encoding.ASCII.GetBytes(head.ToString()), ct);
        if (!headOnly && body.Length > 0)
            await stream.WriteAsync(body, ct);
        await stream.FlushAsync(ct);
        try
        {
            stream.Socket.Shutdown(SocketShutdown.Send);
        }
        catch (SocketException)
        {
        }
    }

    static string Reason(int status) => status switch
    {
        200 => "OK",
        400 => "Bad Request",
        403 => "Forbidden",
        404 => "Not Found",
        405 => "Method Not Allowed",
        413 => "Content Too Large",
        431 => "Request Header Fields Too Large",
        500 => "Internal Server Error",
        _ => "Status",
    };

    static void Out(string line)
    {
        lock (ConsoleLock)
            Console.Out.WriteLine(line);
    }

    static void Err(string line)
    {
        lock (ConsoleLock)
            Console.Error.WriteLine(line);
    }
}
