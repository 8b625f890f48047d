// Stand-in for the chat server that SocketClient talks to (the real one is not in this project).
// It listens on 127.0.0.1 (port 80 unless a number is given) and serves, over plain HTTP:
// POST /Authenticate.aspx?token=T, which sets the forms cookie .ASPXAUTH for the tokens it was
// started with (arguments TOKEN=MEMBERID), and SignalR 2's endpoints for the hub Chat45Hub over
// serverSentEvents, refusing a connection without a valid cookie. The hub's SendMessage answers
// the caller with RESPONSE, and sends NOTIFY, with the OperationCode's NOTIFY_ twin where
// OperationCode defines one, to the member that the request's data names, or else to every
// other connection.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Web;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using TelraTia;

namespace ChatServer
{
    class Connection
    {
        public long MemberId;
        public int MessageId;
        public readonly BlockingCollection<string> Outbox = new BlockingCollection<string>();
    }

    class Program
    {
        static readonly Dictionary<string, long> Members = new Dictionary<string, long>();
        static readonly ConcurrentDictionary<string, long> Cookies = new ConcurrentDictionary<string, long>();
        static readonly ConcurrentDictionary<string, Connection> Connections = new ConcurrentDictionary<string, Connection>();

        static void Main(string[] args)
        {
            var port = 80;
            foreach (var arg in args)
            {
                var pair = arg.Split('=');
                if (pair.Length == 2) Members[pair[0]] = long.Parse(pair[1]);
                else port = int.Parse(arg);
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("chat server on 127.0.0.1:" + port);
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (var stream = client.GetStream())
            {
                try
                {
                    Handle(stream);
                }
                catch (IOException)
                {
                    // the client went away
                }
            }
        }

        static void Handle(Stream stream)
        {
            var head = new StringBuilder();
            while (!head.ToString().EndsWith("\r\n\r\n"))
            {
                var b = stream.ReadByte();
                if (b < 0) return;
                head.Append((char)b);
            }
            var lines = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
            var target = lines[0].Split(' ')[1];
            var headers = lines.Skip(1).Select(l => l.Split(new[] { ':' }, 2)).ToDictionary(h => h[0].Trim().ToLowerInvariant(), h => h[1].Trim());
            // Only a Content-Length body is read, and each connection serves one request before
            // closing. A full HTTP server would also accept chunked bodies and keep connections
            // open.
            var body = new byte[headers.ContainsKey("content-length") ? int.Parse(headers["content-length"]) : 0];
            for (var read = 0; read < body.Length;) read += stream.Read(body, read, body.Length - read);

            var path = target.Split('?')[0];
            var query = HttpUtility.ParseQueryString(target.Contains("?") ? target.Substring(target.IndexOf('?') + 1) : "");
            long memberId;
            var cookie = headers.ContainsKey("cookie") ? headers["cookie"].Split(';').Select(c => c.Trim())
                .FirstOrDefault(c => c.StartsWith(".ASPXAUTH=")) : null;
            var signedIn = cookie != null && Cookies.TryGetValue(cookie.Substring(10), out memberId);
            Connection connection;

            if (path == "/Authenticate.aspx" && Members.TryGetValue(query["token"] ?? "", out memberId))
            {
                // The cookie is a random key into Cookies and never expires here. ASP.NET forms
                // authentication instead puts an encrypted ticket in .ASPXAUTH.
                var value = Guid.NewGuid().ToString("N");
                Cookies[value] = memberId;
                Reply(stream, "200 OK", "", "Set-Cookie: .ASPXAUTH=" + value + "; path=/; HttpOnly\r\n");
            }
            else if (path == "/Authenticate.aspx")
            {
                Reply(stream, "200 OK", "");
            }
            else if (!signedIn)
            {
                Reply(stream, "401 Unauthorized", "");
            }
            else if (path == "/signalr/negotiate")
            {
                var token = Guid.NewGuid().ToString("N");
                Connections[token] = new Connection { MemberId = Cookies[cookie.Substring(10)] };
                // ConnectionToken equals ConnectionId in this stub. SignalR 2 itself hands out a
                // protected token that wraps the connection ID with the user's identity.
                Reply(stream, "200 OK", JsonConvert.SerializeObject(new
                {
                    Url = "/signalr", ConnectionToken = token, ConnectionId = token, KeepAliveTimeout = 20.0, DisconnectTimeout = 30.0,
                    ConnectionTimeout = 110.0, TryWebSockets = false, ProtocolVersion = "2.1", TransportConnectTimeout = 5.0, LongPollDelay = 0.0
                }));
            }
            else if (!Connections.TryGetValue(query["connectionToken"] ?? "", out connection))
            {
                Reply(stream, "400 Bad Request", "");
            }
            else if (path == "/signalr/connect")
            {
                var start = Encoding.UTF8.GetBytes("HTTP/1.1 200 OK\r\nContent-Type: text/event-stream\r\nCache-Control: no-cache\r\nConnection: close\r\n\r\n"
                    + "data: initialized\n\ndata: {\"C\":\"d-0\",\"M\":[],\"S\":1}\n\n");
                stream.Write(start, 0, start.Length);
                string message;
                while (Connections.ContainsKey(query["connectionToken"]))
                {
                    var data = Encoding.UTF8.GetBytes("data: " + (connection.Outbox.TryTake(out message, 10000) ? message : "{}") + "\n\n");
                    stream.Write(data, 0, data.Length);
                    stream.Flush();
                }
            }
            else if (path == "/signalr/start" || path == "/signalr/ping")
            {
                Reply(stream, "200 OK", path == "/signalr/start" ? "{\"Response\":\"started\"}" : "{\"Response\":\"pong\"}");
            }
            else if (path == "/signalr/abort")
            {
                Connections.TryRemove(query["connectionToken"], out connection);
                connection.Outbox.Add("{}");
                Reply(stream, "200 OK", "");
            }
            else if (path == "/signalr/send")
            {
                var invocation = JObject.Parse(HttpUtility.ParseQueryString(Encoding.UTF8.GetString(body))["data"]);
                Reply(stream, "200 OK", JsonConvert.SerializeObject(new { I = (string)invocation["I"] }));
                if ((string)invocation["M"] == "SendMessage")
                {
                    SendMessage(connection, invocation["A"][0].ToObject<ClientRequest>());
                }
            }
            else
            {
                Reply(stream, "404 Not Found", "");
            }
        }

        static void SendMessage(Connection caller, ClientRequest request)
        {
            Call(caller, "RESPONSE", request.OperationCode, request.Data);
            var twin = typeof(OperationCode).GetField("NOTIFY_" + request.OperationCode);
            if (twin == null)
            {
                return;
            }
            var data = request.Data == null ? null : JObject.Parse(request.Data);
            var memberId = data == null || data["MemberId"] == null ? 0 : (long)data["MemberId"];
            foreach (var other in Connections.Values.Where(c => memberId != 0 ? c.MemberId == memberId : c != caller))
            {
                Call(other, "NOTIFY", (string)twin.GetValue(null), request.Data, caller.MemberId);
            }
        }

        static void Call(Connection connection, string method, string operationCode, string data, long? from = null)
        {
            var response = new { OperationCode = operationCode, ErrorCode = (string)null, Data = data, UserId = from ?? connection.MemberId };
            var id = Interlocked.Increment(ref connection.MessageId);
            connection.Outbox.Add(JsonConvert.SerializeObject(new { C = "d-" + id, M = new[] { new { H = "Chat45Hub", M = method, A = new[] { response } } } }));
        }

        static void Reply(Stream stream, string status, string body, string headers = "")
        {
            var content = Encoding.UTF8.GetBytes(body);
            var head = Encoding.UTF8.GetBytes("HTTP/1.1 " + status + "\r\nContent-Type: application/json; charset=UTF-8\r\nContent-Length: "
                + content.Length + "\r\nConnection: close\r\n" + headers + "\r\n");
            stream.Write(head, 0, head.Length);
            stream.Write(content, 0, content.Length);
        }
    }
}
