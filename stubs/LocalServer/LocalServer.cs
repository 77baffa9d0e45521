// Stand-in for the outside HTTP services: the connectivity check, the time service, the sign-in service's pictures and the game's own server, on 127.0.0.1 (reached through WWW_REDIRECT).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.Json;
using System.Threading.Tasks;

/// <summary>
/// A small HTTP server on a free loopback port. GET routes:
///   /                                   connectivity check: 200 "ok"
///   /actualtime.cgi                     time service: &lt;timestamp time="microseconds since 1970 (UTC)" delay="0"/&gt;
///   /{id}/picture                       a friend's picture: a placeholder
///   /game/upload?id=&amp;data01=&amp;data02=    stores a player's data (player JSON, ducks JSON) under id
///   /game/uploadrate?id=&amp;slot=&amp;rate=    stores the rating of one duck slot of id
///   /game/download?id=                  that player's data as {"status","data01","data02","data03"}: the
///                                       stored JSONs URL-escaped, data03 the ratings {"slot":rate}; an unknown
///                                       id answers status "nodata" with empty duck lists
/// Everything is kept in memory per id until Dispose.
/// </summary>
public sealed class LocalServer : IDisposable
{
	class Player { public string data01, data02; public readonly SortedDictionary<string, float> rates = new SortedDictionary<string, float>(); }

	readonly TcpListener listener;
	readonly Dictionary<string, Player> players = new Dictionary<string, Player>();
	public string BaseUrl { get; private set; }

	LocalServer()
	{
		listener = new TcpListener(IPAddress.Loopback, 0);
		listener.Start();
		BaseUrl = "http://127.0.0.1:" + ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run(AcceptLoop);
	}

	public static LocalServer Start() { return new LocalServer(); }

	public void Dispose() { listener.Stop(); }

	async Task AcceptLoop()
	{
		while (true) {
			TcpClient client;
			try { client = await listener.AcceptTcpClientAsync(); }
			catch (Exception) { return; }	// stopped
			_ = Task.Run(() => Serve(client));
		}
	}

	void Serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream()) {
			string target = ReadRequestTarget(stream);
			if (target == null) return;
			int status = 200;
			string type = "text/plain";
			string body;
			try { body = Answer(target, ref status, ref type); }
			catch (Exception e) { status = 400; body = e.Message; }
			byte[] content = Encoding.UTF8.GetBytes(body);
			string head = "HTTP/1.1 " + status + (status == 200 ? " OK" : status == 404 ? " Not Found" : " Bad Request") + "\r\n"
				+ "Content-Type: " + type + "; charset=utf-8\r\nContent-Length: " + content.Length + "\r\nConnection: close\r\n\r\n";
			byte[] h = Encoding.ASCII.GetBytes(head);
			stream.Write(h, 0, h.Length);
			stream.Write(content, 0, content.Length);
		}
	}

	// Reads the request head and returns its target (path and query), or null when the head is incomplete.
	static string ReadRequestTarget(Stream stream)
	{
		var head = new StringBuilder();
		int b;
		while ((b = stream.ReadByte()) >= 0) {
			head.Append((char)b);
			if (head.Length >= 4 && head[head.Length - 1] == '\n' && head.ToString(head.Length - 4, 4) == "\r\n\r\n") break;
		}
		string[] line = head.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None)[0].Split(' ');
		// a request sent to this server as a proxy names the whole URL
		return line.Length < 2 ? null : line[1].StartsWith("http://") ? new Uri(line[1]).PathAndQuery : line[1];
	}

	string Answer(string target, ref int status, ref string type)
	{
		int q = target.IndexOf('?');
		string path = q < 0 ? target : target.Substring(0, q);
		var query = ParseQuery(q < 0 ? "" : target.Substring(q + 1));
		string[] parts = path.Trim('/').Split('/');

		if (path == "/")
			return "ok";
		if (path == "/actualtime.cgi") {
			type = "text/xml";
			long micro = (DateTime.UtcNow.Ticks - new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc).Ticks) / 10;
			return "<timestamp time=\"" + micro + "\" delay=\"0\"/>";
		}
		if (parts.Length == 2 && parts[1] == "picture")
			return "picture of " + parts[0];
		if (path == "/game/upload") {
			lock (players) {
				Player p = Get(query["id"]);
				p.data01 = query["data01"];
				p.data02 = query["data02"];
			}
			return "ok";
		}
		if (path == "/game/uploadrate") {
			float rate = float.Parse(query["rate"], CultureInfo.InvariantCulture);
			lock (players) Get(query["id"]).rates[query["slot"]] = rate;
			return "ok";
		}
		if (path == "/game/download") {
			type = "application/json";
			var answer = new Dictionary<string, string>();
			lock (players) {
				Player p;
				bool known = players.TryGetValue(query["id"], out p) && p.data01 != null;
				answer["status"] = known ? "ok" : "nodata";
				answer["data01"] = Uri.EscapeDataString(known ? p.data01 : "{\"ducklists\":[]}");
				answer["data02"] = Uri.EscapeDataString(known ? p.data02 : "{\"duckData\":[]}");
				answer["data03"] = Uri.EscapeDataString(JsonSerializer.Serialize(p != null ? p.rates : new SortedDictionary<string, float>()));
			}
			return JsonSerializer.Serialize(answer);
		}
		status = 404;
		return "not found";
	}

	Player Get(string id)
	{
		Player p;
		if (!players.TryGetValue(id, out p)) players[id] = p = new Player();
		return p;
	}

	static Dictionary<string, string> ParseQuery(string query)
	{
		var d = new Dictionary<string, string>();
		foreach (string pair in query.Split('&')) {
			if (pair.Length == 0) continue;
			int eq = pair.IndexOf('=');
			string k = eq < 0 ? pair : pair.Substring(0, eq);
			string v = eq < 0 ? "" : pair.Substring(eq + 1);
			d[Uri.UnescapeDataString(k.Replace('+', ' '))] = Uri.UnescapeDataString(v.Replace('+', ' '));
		}
		return d;
	}
}
