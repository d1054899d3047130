// Stand-in for Unity's HTTP classes WWW, WWWForm and UnityEngine.Networking.UnityWebRequest (Unity engine; not rebuilt): real HTTP with System.Net.Http on a background task, through the proxy named by http_proxy/HTTP_PROXY.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWWForm
	{
		internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
		internal readonly List<Tuple<string, byte[], string, string>> files = new List<Tuple<string, byte[], string, string>>();
		readonly string boundary = "----HeadlessFormBoundary" + Guid.NewGuid().ToString("N");

		public void AddField(string fieldName, string value) { fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString(System.Globalization.CultureInfo.InvariantCulture)); }

		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, null, null); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, null); }

		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType)
		{
			files.Add(Tuple.Create(fieldName, contents ?? new byte[0], fileName ?? fieldName + ".dat", mimeType ?? "application/octet-stream"));
		}

		// URL-encoded without binary data, multipart/form-data with it.
		public Dictionary<string, string> headers
		{
			get
			{
				Dictionary<string, string> h = new Dictionary<string, string>();
				h["Content-Type"] = files.Count == 0 ? "application/x-www-form-urlencoded" : "multipart/form-data; boundary=\"" + boundary + "\"";
				return h;
			}
		}

		public byte[] data { get { return toContent().ReadAsByteArrayAsync().Result; } }

		internal HttpContent toContent()
		{
			if (files.Count == 0) return new FormUrlEncodedContent(fields);
			MultipartFormDataContent m = new MultipartFormDataContent(boundary);
			foreach (KeyValuePair<string, string> f in fields) m.Add(new StringContent(f.Value, Encoding.UTF8), f.Key);
			foreach (Tuple<string, byte[], string, string> f in files)
			{
				ByteArrayContent b = new ByteArrayContent(f.Item2);
				b.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4);
				m.Add(b, f.Item1, f.Item3);
			}
			return m;
		}
	}

	// The outcome of one request.
	internal sealed class HttpResult
	{
		public long status;
		public string reason = "";
		public byte[] body = new byte[0];
		public string networkError;
		public Dictionary<string, string> headers = new Dictionary<string, string>();
	}

	internal static class Http
	{
		/// <summary>
		/// Every request here times out after this many seconds; Unity's UnityWebRequest has no
		/// timeout unless one is set.
		/// </summary>
		internal const int timeoutSeconds = 20;

		internal static Task<HttpResult> send(string method, string url, HttpContent content, Dictionary<string, string> requestHeaders)
		{
			return Task.Run(async () =>
			{
				HttpResult r = new HttpResult();
				try
				{
					HttpClientHandler handler = new HttpClientHandler();
					string proxy = Environment.GetEnvironmentVariable("http_proxy");
					if (string.IsNullOrEmpty(proxy)) proxy = Environment.GetEnvironmentVariable("HTTP_PROXY");
					if (!string.IsNullOrEmpty(proxy))
					{
						handler.Proxy = new WebProxy(proxy);
						handler.UseProxy = true;
					}
					using (HttpClient client = new HttpClient(handler))
					{
						client.Timeout = TimeSpan.FromSeconds(timeoutSeconds);
						HttpRequestMessage req = new HttpRequestMessage(new HttpMethod(method), url);
						req.Content = content;
						if (requestHeaders != null)
						{
							foreach (KeyValuePair<string, string> h in requestHeaders)
							{
								if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && req.Content != null)
								{
									req.Content.Headers.Remove(h.Key);
									req.Content.Headers.TryAddWithoutValidation(h.Key, h.Value);
								}
							}
						}
						using (HttpResponseMessage resp = await client.SendAsync(req))
						{
							r.status = (long)resp.StatusCode;
							r.reason = resp.ReasonPhrase ?? "";
							r.body = await resp.Content.ReadAsByteArrayAsync();
							foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
							foreach (KeyValuePair<string, IEnumerable<string>> h in resp.Content.Headers) r.headers[h.Key.ToUpperInvariant()] = string.Join(", ", h.Value);
						}
					}
				}
				catch (Exception e)
				{
					Exception inner = e;
					while (inner.InnerException != null) inner = inner.InnerException;
					r.networkError = e is TaskCanceledException ? "Request timeout" : inner.Message;
				}
				return r;
			});
		}

		internal static void wait(Task<HttpResult> task)
		{
			if (task == null) return;
			try
			{
				task.Wait(TimeSpan.FromSeconds(timeoutSeconds + 5));
			}
			catch (Exception)
			{
			}
		}

		internal static string text(byte[] body)
		{
			if (body == null || body.Length == 0) return "";
			int skip = body.Length >= 3 && body[0] == 0xEF && body[1] == 0xBB && body[2] == 0xBF ? 3 : 0;
			return Encoding.UTF8.GetString(body, skip, body.Length - skip);
		}
	}

	public class WWW : CustomYieldInstruction, IDisposable, INetWait
	{
		readonly Task<HttpResult> task;
		readonly string address;

		public WWW(string url) : this(url, "GET", null, null) { }
		public WWW(string url, WWWForm form) : this(url, "POST", form.toContent(), null) { }
		public WWW(string url, byte[] postData) : this(url, "POST", urlEncoded(postData), null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, "POST", urlEncoded(postData), headers) { }

		WWW(string url, string method, HttpContent content, Dictionary<string, string> headers)
		{
			address = url;
			task = Http.send(method, url, content, headers);
		}

		static HttpContent urlEncoded(byte[] data)
		{
			ByteArrayContent c = new ByteArrayContent(data ?? new byte[0]);
			c.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue("application/x-www-form-urlencoded");
			return c;
		}

		HttpResult result { get { return task.IsCompleted ? task.Result : null; } }

		public string url { get { return address; } }
		public bool isDone { get { return task.IsCompleted; } }
		/// <summary>
		/// Only 0 or 1 here; Unity reports the fraction downloaded so far.
		/// </summary>
		public float progress { get { return isDone ? 1f : 0f; } }
		public override bool keepWaiting { get { return !isDone; } }

		// Null on success; the network failure, or "<status> <reason>" for an HTTP error.
		public string error
		{
			get
			{
				HttpResult r = result;
				if (r == null) return null;
				if (r.networkError != null) return r.networkError;
				return r.status >= 400 ? r.status + " " + r.reason : null;
			}
		}

		public byte[] bytes { get { HttpResult r = result; return r == null ? new byte[0] : r.body; } }
		public string text { get { HttpResult r = result; return r == null ? "" : Http.text(r.body); } }

		void INetWait.waitDone() { Http.wait(task); }
		/// <summary>
		/// Does nothing here, and the request goes on in the background; Unity aborts an unfinished
		/// download on Dispose.
		/// </summary>
		public void Dispose() { }
	}
}

namespace UnityEngine.Networking
{
	public class DownloadHandler : IDisposable
	{
		internal byte[] body;

		public bool isDone { get { return body != null; } }
		public byte[] data { get { return body; } }
		public string text { get { return body == null ? "" : Http.text(body); } }
		public void Dispose() { }
	}

	public sealed class DownloadHandlerBuffer : DownloadHandler
	{
	}

	public class UnityWebRequestAsyncOperation : AsyncOperation, INetWait
	{
		public UnityWebRequest webRequest { get; internal set; }

		internal override bool checkDone() { return webRequest.isDone; }
		void INetWait.waitDone() { webRequest.waitDone(); }
	}

	public class UnityWebRequest : IDisposable
	{
		public const string kHttpVerbGET = "GET";
		public const string kHttpVerbPOST = "POST";

		readonly Dictionary<string, string> requestHeaders = new Dictionary<string, string>();
		HttpContent body;
		Task<HttpResult> task;
		HttpResult finished;

		public UnityWebRequest() { downloadHandler = new DownloadHandlerBuffer(); }

		public UnityWebRequest(string url, string method) : this()
		{
			this.url = url;
			this.method = method;
		}

		public string url { get; set; }
		public string method { get; set; } = "GET";
		public DownloadHandler downloadHandler { get; set; }

		public static UnityWebRequest Get(string uri) { return new UnityWebRequest(uri, "GET"); }

		public static UnityWebRequest Post(string uri, WWWForm formData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "POST");
			r.body = formData.toContent();
			return r;
		}

		public static UnityWebRequest Post(string uri, string postData)
		{
			UnityWebRequest r = new UnityWebRequest(uri, "POST");
			// The string is sent as given here; Unity URL-encodes postData before sending it.
			r.body = new StringContent(postData ?? "", Encoding.UTF8, "application/x-www-form-urlencoded");
			return r;
		}

		public UnityWebRequestAsyncOperation SendWebRequest()
		{
			// A second call here reuses the first request and returns a new operation; Unity
			// throws when a request is sent twice.
			if (task == null) task = Http.send(method, url, body, requestHeaders);
			UnityWebRequestAsyncOperation op = new UnityWebRequestAsyncOperation();
			op.webRequest = this;
			return op;
		}

		HttpResult result
		{
			get
			{
				if (finished == null && task != null && task.IsCompleted)
				{
					finished = task.Result;
					if (downloadHandler != null) downloadHandler.body = finished.body;
				}
				return finished;
			}
		}

		internal void waitDone() { Http.wait(task); }

		public bool isDone { get { return result != null; } }
		public bool isNetworkError { get { HttpResult r = result; return r != null && r.networkError != null; } }
		public bool isHttpError { get { HttpResult r = result; return r != null && r.networkError == null && r.status >= 400; } }

		public string error
		{
			get
			{
				HttpResult r = result;
				if (r == null) return null;
				if (r.networkError != null) return r.networkError;
				return r.status >= 400 ? "HTTP/1.1 " + r.status + " " + r.reason : null;
			}
		}

		/// <summary>
		/// Does nothing here; Unity aborts a running request and frees its resources.
		/// </summary>
		public void Dispose() { }
	}
}
