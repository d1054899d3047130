// Stand-in for the game's own servers (not rebuilt) and the connectivity probe: a small HTTP/1.1 server on
// 127.0.0.1 only. The game reaches it as its proxy (http_proxy), so requests carry the original host name; the
// server answers by path whatever the host:
//   /                                  the probe: 200 "online"
//   /GAME_DATA/checkVersion.php        {"status": "OK" | "data" | "localization" | "data&localization"}: which of
//                                      data/version.txt's versions are newer than the query's data= and localization=
//   /GAME_DATA/data/<game>/<file>      the file of that name from data/
//   /API_SAVES/gifts.php               data/gifts.json
//   /FEEDBACK/uploadLog.php            a multipart upload: the file is kept as <store>/FEEDBACK/logs/<dir>/<name>,
//                                      the field userDesc beside it as description.html
//   /FEEDBACK/logs/<dir>/<name>        a kept upload
//   /VALIDATING/api.php                {"result": "false"}: every purchase is refused
// Data files are served without their leading "#" comment lines. Each request is printed, with its query, and its answer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Text.RegularExpressions;
using System.Threading.Tasks;

public class StandInServer
{
	public readonly string dataDir;
	public readonly string storeDir;
	public int port;

	private readonly TextWriter log;
	private TcpListener listener;

	/// <summary>
	/// Port 0 takes a free port; the port in use is in port after start.
	/// </summary>
	public StandInServer(int port, string dataDir, string storeDir, TextWriter log)
	{
		this.port = port;
		this.dataDir = dataDir;
		this.storeDir = storeDir;
		this.log = log;
	}

	public void start()
	{
		listener = new TcpListener(IPAddress.Loopback, port);
		listener.Start();
		port = ((IPEndPoint)listener.LocalEndpoint).Port;
		Task.Run(acceptLoop);
	}

	public void stop()
	{
		listener.Stop();
	}

	private async Task acceptLoop()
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
			_ = Task.Run(() => serve(client));
		}
	}

	/// <summary>
	/// One request a connection: the request line and headers, the body by Content-Length or chunks, then the
	/// answer, and the connection is closed. A connection that sends nothing (a check for the port) is closed.
	/// </summary>
	private void serve(TcpClient client)
	{
		using (client)
		using (NetworkStream stream = client.GetStream())
		{
			try
			{
				string requestLine = readLine(stream);
				if (requestLine.Length == 0)
					return;
				string[] request = requestLine.Split(' ');
				Dictionary<string, string> headers = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
				string line;
				while ((line = readLine(stream)).Length > 0)
				{
					int colon = line.IndexOf(':');
					if (colon > 0)
						headers[line.Substring(0, colon).Trim()] = line.Substring(colon + 1).Trim();
				}
				if (headers.TryGetValue("Expect", out string expect) && expect.ToLowerInvariant() == "100-continue")
					write(stream, Encoding.ASCII.GetBytes("HTTP/1.1 100 Continue\r\n\r\n"));
				byte[] body = readBody(stream, headers);

				string target = request.Length > 1 ? request[1] : "/";
				if (target.StartsWith("http://", StringComparison.OrdinalIgnoreCase))
				{
					int slash = target.IndexOf('/', 7);
					target = slash < 0 ? "/" : target.Substring(slash);
				}
				int q = target.IndexOf('?');
				string path = Uri.UnescapeDataString(q < 0 ? target : target.Substring(0, q));
				string query = q < 0 ? string.Empty : target.Substring(q + 1);
				headers.TryGetValue("Content-Type", out string contentType);

				Answer answer = route(path, query, contentType, body);
				log.WriteLine("server: " + request[0] + " " + target + " -> " + answer.status + (answer.note != null ? " (" + answer.note + ")" : string.Empty));
				string head = "HTTP/1.1 " + answer.status + " " + (answer.status == 200 ? "OK" : "Not Found") + "\r\nContent-Type: " + answer.type
					+ "\r\nContent-Length: " + answer.body.Length + "\r\nConnection: close\r\n\r\n";
				write(stream, Encoding.ASCII.GetBytes(head));
				write(stream, answer.body);
			}
			catch (Exception e)
			{
				log.WriteLine("server: bad request: " + e.Message);
			}
		}
	}

	private class Answer
	{
		public int status = 200;
		public string type = "text/plain; charset=utf-8";
		public byte[] body;
		public string note;

		public Answer(string text, string note = null)
		{
			body = Encoding.UTF8.GetBytes(text);
			this.note = note;
		}
	}

	private static Answer notFound()
	{
		Answer a = new Answer("not found");
		a.status = 404;
		return a;
	}

	private Answer route(string path, string query, string contentType, byte[] body)
	{
		if (path == "/")
			return new Answer("online");
		if (path == "/GAME_DATA/checkVersion.php")
			return checkVersion(query);
		if (path.StartsWith("/GAME_DATA/data/"))
		{
			string text = dataFile(Path.GetFileName(path));
			return text == null ? notFound() : new Answer(text, "sent " + Path.GetFileName(path));
		}
		if (path == "/API_SAVES/gifts.php")
			return new Answer(dataFile("gifts.json"), "gifts for " + param(query, "id"));
		if (path == "/FEEDBACK/uploadLog.php")
			return upload(contentType, body);
		if (path.StartsWith("/FEEDBACK/logs/"))
		{
			string[] parts = path.Substring("/FEEDBACK/logs/".Length).Split('/');
			string file = parts.Length == 2 ? keptPath(parts[0], parts[1]) : null;
			if (file == null || !File.Exists(file))
				return notFound();
			Answer kept = new Answer(string.Empty, "sent back " + parts[1]);
			kept.body = File.ReadAllBytes(file);
			kept.type = "application/octet-stream";
			return kept;
		}
		if (path == "/VALIDATING/api.php")
			return new Answer("{\"result\":\"false\"}", "purchase refused");
		return notFound();
	}

	/// <summary>
	/// The digits at the start of each version count.
	/// </summary>
	private Answer checkVersion(string query)
	{
		Dictionary<string, int> server = new Dictionary<string, int>();
		foreach (string line in dataFile("version.txt").Split('\n'))
		{
			string[] kv = line.Trim().Split('=');
			if (kv.Length == 2)
				server[kv[0].Trim()] = int.Parse(kv[1].Trim());
		}
		bool data = server["data"] > number(param(query, "data"));
		bool localization = server["localization"] > number(param(query, "localization"));
		string status = data && localization ? "data&localization" : data ? "data" : localization ? "localization" : "OK";
		return new Answer("{\"status\":\"" + status + "\"}", "status " + status);
	}

	private static int number(string text)
	{
		Match m = Regex.Match(text ?? string.Empty, "^[0-9]+");
		return m.Success ? int.Parse(m.Value) : 0;
	}

	private static string param(string query, string name)
	{
		foreach (string pair in query.Split('&'))
		{
			int eq = pair.IndexOf('=');
			if (eq > 0 && pair.Substring(0, eq) == name)
				return Uri.UnescapeDataString(pair.Substring(eq + 1).Replace('+', ' '));
		}
		return null;
	}

	/// <summary>
	/// The text of a file in data/ without its leading comment lines; null when there is no such file.
	/// </summary>
	private string dataFile(string name)
	{
		string file = Path.Combine(dataDir, name);
		if (name.Length == 0 || !File.Exists(file))
			return null;
		List<string> lines = new List<string>(File.ReadAllLines(file, Encoding.UTF8));
		while (lines.Count > 0 && lines[0].StartsWith("#"))
			lines.RemoveAt(0);
		return string.Join("\n", lines) + "\n";
	}

	/// <summary>
	/// Null when a name would leave the store.
	/// </summary>
	private string keptPath(string dir, string name)
	{
		if (dir.Length == 0 || name.Length == 0 || dir != Path.GetFileName(dir) || name != Path.GetFileName(name) || dir == ".." || name == "..")
			return null;
		return Path.Combine(storeDir, "FEEDBACK", "logs", dir, name);
	}

	private Answer upload(string contentType, byte[] body)
	{
		Match b = Regex.Match(contentType ?? string.Empty, "boundary=\"?([^\";]+)\"?");
		if (!b.Success)
			return notFound();
		string dir = null, fileName = null, description = string.Empty;
		byte[] file = null;
		foreach (KeyValuePair<string, byte[]> part in multipart(body, b.Groups[1].Value, out Dictionary<string, string> fileNames))
		{
			if (fileNames.ContainsKey(part.Key))
			{
				fileName = fileNames[part.Key];
				file = part.Value;
			}
			else if (part.Key == "dir")
				dir = Encoding.UTF8.GetString(part.Value);
			else if (part.Key == "userDesc")
				description = Encoding.UTF8.GetString(part.Value);
		}
		string target = dir != null && fileName != null ? keptPath(dir, fileName) : null;
		if (target == null || file == null)
			return notFound();
		Directory.CreateDirectory(Path.GetDirectoryName(target));
		File.WriteAllBytes(target, file);
		File.WriteAllText(Path.Combine(Path.GetDirectoryName(target), "description.html"), description, Encoding.UTF8);
		return new Answer("OK", "kept " + fileName + " (" + file.Length + " bytes) and its description for " + dir);
	}

	/// <summary>
	/// The parts of a multipart/form-data body by field name; a file part's key is its field name, numbered when
	/// the name came before ("file", "file#2"), and its file name goes to fileNames.
	/// </summary>
	private static List<KeyValuePair<string, byte[]>> multipart(byte[] body, string boundary, out Dictionary<string, string> fileNames)
	{
		List<KeyValuePair<string, byte[]>> parts = new List<KeyValuePair<string, byte[]>>();
		fileNames = new Dictionary<string, string>();
		HashSet<string> seen = new HashSet<string>();
		byte[] delimiter = Encoding.ASCII.GetBytes("--" + boundary);
		int at = indexOf(body, delimiter, 0);
		while (at >= 0)
		{
			int start = at + delimiter.Length;
			int next = indexOf(body, delimiter, start);
			if (next < 0 || body.Length >= start + 2 && body[start] == '-' && body[start + 1] == '-')
				break;
			int headEnd = indexOf(body, Encoding.ASCII.GetBytes("\r\n\r\n"), start);
			string head = Encoding.UTF8.GetString(body, start, headEnd - start);
			int contentStart = headEnd + 4;
			int contentEnd = next - 2;
			byte[] content = new byte[Math.Max(0, contentEnd - contentStart)];
			Array.Copy(body, contentStart, content, 0, content.Length);
			string name = Regex.Match(head, "[;\\s]name=\"?([^\";\\r\\n]*)\"?").Groups[1].Value;
			string key = seen.Add(name) ? name : name + "#" + parts.Count;
			Match fn = Regex.Match(head, "filename=\"?([^\";\\r\\n]*)\"?");
			if (fn.Success)
				fileNames[key] = fn.Groups[1].Value;
			parts.Add(new KeyValuePair<string, byte[]>(key, content));
			at = next;
		}
		return parts;
	}

	private static int indexOf(byte[] data, byte[] pattern, int from)
	{
		for (int i = from; i <= data.Length - pattern.Length; i++)
		{
			int j = 0;
			while (j < pattern.Length && data[i + j] == pattern[j])
				j++;
			if (j == pattern.Length)
				return i;
		}
		return -1;
	}

	private static string readLine(Stream stream)
	{
		StringBuilder sb = new StringBuilder();
		int c;
		while ((c = stream.ReadByte()) >= 0 && c != '\n')
		{
			if (c != '\r')
				sb.Append((char)c);
		}
		return sb.ToString();
	}

	private static byte[] readBody(Stream stream, Dictionary<string, string> headers)
	{
		MemoryStream body = new MemoryStream();
		if (headers.TryGetValue("Transfer-Encoding", out string te) && te.ToLowerInvariant().Contains("chunked"))
		{
			int size;
			while ((size = Convert.ToInt32(readLine(stream).Split(';')[0].Trim(), 16)) > 0)
			{
				copy(stream, body, size);
				readLine(stream);
			}
			while (readLine(stream).Length > 0)
			{
			}
		}
		else if (headers.TryGetValue("Content-Length", out string length))
			copy(stream, body, long.Parse(length));
		return body.ToArray();
	}

	private static void copy(Stream from, Stream to, long count)
	{
		byte[] buffer = new byte[8192];
		while (count > 0)
		{
			int n = from.Read(buffer, 0, (int)Math.Min(buffer.Length, count));
			if (n <= 0)
				throw new IOException("the body ended early");
			to.Write(buffer, 0, n);
			count -= n;
		}
	}

	private static void write(Stream stream, byte[] bytes)
	{
		stream.Write(bytes, 0, bytes.Length);
		stream.Flush();
	}
}
