// Stands in for the game services server (services.example leaderboards, virtual goods, Facebook social calls, graph.facebook.com pictures) on 127.0.0.1, answering from what it is sent.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Threading.Tasks;

public static class Program
{
    public static void Main(string[] args)
    {
        var server = new ServicesServer { Log = Console.WriteLine };
        int port = server.Start(args.Length > 0 ? int.Parse(args[0]) : 8090);
        Console.WriteLine("game services stand-in listening on http://127.0.0.1:" + port + "/ (Ctrl+C stops it)");
        Thread.Sleep(Timeout.Infinite);
    }
}

// Replies: lists are comma-separated values, tables one row a line; state lives in memory only.
public class ServicesServer
{
    public Action<string> Log;
    public int Port { get; private set; }

    TcpListener m_listener;
    readonly object m_lock = new object();
    readonly Dictionary<string, List<Dictionary<string, string>>> m_scores = new Dictionary<string, List<Dictionary<string, string>>>(); // board id -> rows p0..pN
    readonly Dictionary<string, Dictionary<string, string>> m_goods = new Dictionary<string, Dictionary<string, string>>();          // sid|phoneid -> vid -> qty
    readonly Dictionary<string, List<string>> m_friends = new Dictionary<string, List<string>>();                                   // appid|phoneid -> friend ids
    readonly Dictionary<string, string> m_names = new Dictionary<string, string>();                                                 // facebook id -> name
    readonly HashSet<string> m_authenticated = new HashSet<string>();                                                               // appid|phoneid

    static readonly byte[] s_picture = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg=="); // 1x1 png

    // Listens on 127.0.0.1:port (0 = any free port) and returns the port.
    public int Start(int port)
    {
        m_listener = new TcpListener(IPAddress.Loopback, port);
        m_listener.Start();
        Port = ((IPEndPoint)m_listener.LocalEndpoint).Port;
        Task.Run(AcceptLoop);
        return Port;
    }

    public void Stop() { m_listener.Stop(); }

    async Task AcceptLoop()
    {
        while (true)
        {
            TcpClient client;
            try { client = await m_listener.AcceptTcpClientAsync(); } catch (Exception) { return; }
            _ = Task.Run(() => Serve(client));
        }
    }

    async Task Serve(TcpClient client)
    {
        using (client)
        using (NetworkStream stream = client.GetStream())
        {
            try
            {
                // request line and headers, then Content-Length bytes of body
                var data = new List<byte>();
                var buffer = new byte[8192];
                int headerEnd;
                while ((headerEnd = IndexOfBlankLine(data)) < 0)
                {
                    int n = await stream.ReadAsync(buffer, 0, buffer.Length);
                    if (n == 0) return;
                    data.AddRange(buffer.Take(n));
                }
                string[] head = Encoding.ASCII.GetString(data.ToArray(), 0, headerEnd).Split("\r\n");
                string[] requestLine = head[0].Split(' ');
                int length = 0;
                foreach (string h in head.Skip(1))
                    if (h.StartsWith("Content-Length:", StringComparison.OrdinalIgnoreCase)) length = int.Parse(h.Substring(15).Trim());
                while (data.Count < headerEnd + 4 + length)
                {
                    int n = await stream.ReadAsync(buffer, 0, buffer.Length);
                    if (n == 0) break;
                    data.AddRange(buffer.Take(n));
                }
                string body = Encoding.UTF8.GetString(data.ToArray(), headerEnd + 4, Math.Min(length, data.Count - headerEnd - 4));

                string target = requestLine.Length > 1 ? requestLine[1] : "/";
                int q = target.IndexOf('?');
                string path = q < 0 ? target : target.Substring(0, q);
                var fields = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
                ParseForm(q < 0 ? "" : target.Substring(q + 1), fields);
                ParseForm(body, fields);

                int status = 200;
                string contentType = "text/plain; charset=utf-8";
                byte[] reply;
                lock (m_lock) reply = Answer(path, fields, ref status, ref contentType);
                if (Log != null) Log(requestLine[0] + " " + target + (body.Length > 0 ? " [" + body + "]" : "") + " -> " + status + (contentType.StartsWith("text") ? " " + Encoding.UTF8.GetString(reply).Replace("\n", "\\n") : " " + reply.Length + " bytes"));

                string header = "HTTP/1.1 " + status + " " + (status == 200 ? "OK" : "Not Found") + "\r\nContent-Type: " + contentType +
                                "\r\nContent-Length: " + reply.Length + "\r\nConnection: close\r\n\r\n";
                byte[] headerBytes = Encoding.ASCII.GetBytes(header);
                await stream.WriteAsync(headerBytes, 0, headerBytes.Length);
                await stream.WriteAsync(reply, 0, reply.Length);
            }
            catch (Exception e)
            {
                if (Log != null) Log("connection failed: " + e.Message);
            }
        }
    }

    static int IndexOfBlankLine(List<byte> d)
    {
        for (int i = 0; i + 3 < d.Count; i++)
            if (d[i] == '\r' && d[i + 1] == '\n' && d[i + 2] == '\r' && d[i + 3] == '\n') return i;
        return -1;
    }

    static void ParseForm(string s, Dictionary<string, string> fields)
    {
        foreach (string pair in s.Split('&', StringSplitOptions.RemoveEmptyEntries))
        {
            int eq = pair.IndexOf('=');
            fields[WebUtility.UrlDecode(eq < 0 ? pair : pair.Substring(0, eq))] = WebUtility.UrlDecode(eq < 0 ? "" : pair.Substring(eq + 1));
        }
    }

    byte[] Answer(string path, Dictionary<string, string> f, ref int status, ref string contentType)
    {
        Func<string, string> F = name => f.TryGetValue(name, out string v) ? v : "";
        Func<string, int, int> N = (name, dflt) => int.TryParse(F(name), out int v) ? v : dflt;
        string text;
        switch (path)
        {
            case "/unity3d/debug/leaderboards/upload.php": // id, phoneid, num, p0..p(num-1): one row added to board id
            {
                var row = new Dictionary<string, string>();
                for (int i = 0; i < N("num", 0); i++) row["p" + i] = F("p" + i);
                Get(m_scores, F("id")).Add(row);
                text = "OK";
                break;
            }
            case "/unity3d/debug/leaderboards/download.php": // id, start, end, orderby pK, ascdesc, num, p0..: columns p<p0>,p<p1>.. of rows [start,end)
            {
                string by = F("orderby");
                var rows = Get(m_scores, F("id"));
                var sorted = F("ascdesc") == "ASC" ? rows.OrderBy(r => Cell(r, by), ValueOrder.Instance) : rows.OrderByDescending(r => Cell(r, by), ValueOrder.Instance);
                int start = Math.Max(0, N("start", 0)), end = N("end", 10), num = N("num", 0);
                text = string.Join("\n", sorted.Skip(start).Take(Math.Max(0, end - start)).Select(r =>
                    string.Join(",", num > 0 ? Enumerable.Range(0, num).Select(i => Cell(r, "p" + F("p" + i))) : r.Values)));
                break;
            }
            case "/unity3d/debug/virtualgoods/upload.php": // sid, phoneid, vid, qty: the quantity held of good vid
                Get(m_goods, F("sid") + "|" + F("phoneid"))[F("vid")] = F("qty");
                text = "OK";
                break;
            case "/unity3d/debug/virtualgoods/download.php": // sid, phoneid: "vid,qty" a line
                text = string.Join("\n", Get(m_goods, F("sid") + "|" + F("phoneid")).OrderBy(kv => kv.Key.Length).ThenBy(kv => kv.Key, StringComparer.Ordinal)
                    .Select(kv => kv.Key + "," + kv.Value));
                break;
            case "/social/facebook/fallback.php": // the login page's redirect: state = phoneid;appid;facebookid
            {
                string[] state = F("state").Split(';');
                if (state.Length > 1) m_authenticated.Add(state[1] + "|" + state[0]);
                text = state.Length > 1 ? "logged in" : "no state";
                break;
            }
            case "/social/facebook/getactivefriends.php": // appid, phoneid, data = friends "id" or "id:name", comma/semicolon/line separated
            {
                var ids = new List<string>();
                foreach (string entry in F("data").Split(new[] { ',', ';', '\n', '\r' }, StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries))
                {
                    int colon = entry.IndexOf(':');
                    string id = colon < 0 ? entry : entry.Substring(0, colon).Trim();
                    if (colon >= 0) m_names[id] = entry.Substring(colon + 1).Trim();
                    if (id.Length > 0 && !ids.Contains(id)) ids.Add(id);
                }
                m_friends[F("appid") + "|" + F("phoneid")] = ids;
                m_authenticated.Add(F("appid") + "|" + F("phoneid"));
                text = string.Join(",", ids);
                break;
            }
            case "/social/facebook/getauthentication.php": // appid, phoneid: 1 once logged in (fallback.php) or friends were given, else 0
                text = m_authenticated.Contains(F("appid") + "|" + F("phoneid")) ? "1" : "0";
                break;
            case "/social/facebook/getfriends.php": // appid, phoneid: the friend ids given for them; without phoneid, every id given for the app
                text = string.Join(",", m_friends.Where(kv => f.ContainsKey("phoneid") ? kv.Key == F("appid") + "|" + F("phoneid") : kv.Key.StartsWith(F("appid") + "|"))
                    .SelectMany(kv => kv.Value).Distinct());
                break;
            case "/social/facebook/getfriendname.php": // id: the name given with that id, else the id itself
                text = m_names.TryGetValue(F("id"), out string name) ? name : F("id");
                break;
            default:
                string[] parts = path.Split('/', StringSplitOptions.RemoveEmptyEntries);
                // Every id gets the same one-pixel image here, while graph.facebook.com answers
                // with that user's profile picture.
                if (parts.Length == 2 && parts[1] == "picture") // graph.facebook.com/<id>/picture
                {
                    contentType = "image/png";
                    return s_picture;
                }
                status = 404;
                text = "not found: " + path;
                break;
        }
        return Encoding.UTF8.GetBytes(text);
    }

    static V Get<V>(Dictionary<string, V> d, string key) where V : new()
    {
        if (!d.TryGetValue(key, out V v)) d[key] = v = new V();
        return v;
    }

    static string Cell(Dictionary<string, string> row, string column) { return row.TryGetValue(column, out string v) ? v : ""; }

    // Numbers by value, anything else as text.
    class ValueOrder : IComparer<string>
    {
        public static readonly ValueOrder Instance = new ValueOrder();
        public int Compare(string a, string b)
        {
            bool an = double.TryParse(a, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double x);
            bool bn = double.TryParse(b, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out double y);
            return an && bn ? x.CompareTo(y) : an != bn ? (an ? -1 : 1) : string.CompareOrdinal(a, b);
        }
    }
}
