// Stand-in for the Unity engine's WWW and WWWForm: a real HTTP request on a background task.
// The setting GAME_SERVER (e.g. http://127.0.0.1:5080) replaces scheme and host of every request.
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : IDisposable
	{
		static HttpClient http = new HttpClient(new HttpClientHandler { UseProxy = false }) { Timeout = TimeSpan.FromSeconds(30) };
		volatile bool done;
		byte[] body = new byte[0];
		string failure;
		public string url;

		public WWW(string url) : this(url, (byte[])null) { }
		public WWW(string url, WWWForm form) : this(url, form.data) { }
		public WWW(string url, byte[] postData)
		{
			this.url = url;
			Task.Run(() => Fetch(postData));
		}

		/// <summary>The address a request really goes to: GAME_SERVER in place of scheme and host.</summary>
		public static string Redirect(string url)
		{
			string server = Environment.GetEnvironmentVariable("GAME_SERVER");
			if (string.IsNullOrEmpty(server)) return url;
			int scheme = url.IndexOf("://", StringComparison.Ordinal);
			int path = scheme < 0 ? -1 : url.IndexOf('/', scheme + 3);
			return server.TrimEnd('/') + (path < 0 ? "/" : url.Substring(path));
		}

		async Task Fetch(byte[] postData)
		{
			try
			{
				Uri target = new Uri(Redirect(url));
				HttpResponseMessage reply;
				if (postData == null) reply = await http.GetAsync(target);
				else
				{
					ByteArrayContent content = new ByteArrayContent(postData);
					content.Headers.TryAddWithoutValidation("Content-Type", "application/x-www-form-urlencoded");
					reply = await http.PostAsync(target, content);
				}
				body = await reply.Content.ReadAsByteArrayAsync();
				if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
			}
			catch (Exception e) { failure = e.Message; }
			done = true;
		}

		public bool isDone { get { return done; } }
		public string error { get { return done ? failure : null; } }
		public string text { get { return done ? Encoding.UTF8.GetString(body) : ""; } }
		public int bytesDownloaded { get { return done ? body.Length : 0; } }
		/// <summary>Missing art: a blank texture.</summary>
		public Texture2D texture { get { return new Texture2D(1, 1) { name = url }; } }
		public void Dispose() { }

		public static string EscapeURL(string s) { return WebUtility.UrlEncode(s); }
	}

	public class WWWForm
	{
		StringBuilder fields = new StringBuilder();
		public void AddField(string fieldName, string value)
		{
			if (fields.Length > 0) fields.Append('&');
			fields.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value));
		}
		public byte[] data { get { return Encoding.UTF8.GetBytes(fields.ToString()); } }
	}
}
