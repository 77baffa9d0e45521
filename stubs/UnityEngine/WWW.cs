// Stand-in for the Unity engine: WWW, a synchronous HTTP GET (done once constructed); env WWW_REDIRECT sends every request to that base URL.
using System;
using System.Net.Http;

namespace UnityEngine {
	public class WWW {
		static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(5) };
		Texture2D tex;

		public string text { get; private set; } = "";
		public string error { get; private set; }

		public WWW(string url) {
			try {
				string target = url;
				string redirect = Environment.GetEnvironmentVariable("WWW_REDIRECT");
				if (!string.IsNullOrEmpty(redirect)) target = redirect.TrimEnd('/') + new Uri(url).PathAndQuery;
				using (var resp = http.GetAsync(target).GetAwaiter().GetResult()) {
					text = resp.Content.ReadAsStringAsync().GetAwaiter().GetResult();
					if (!resp.IsSuccessStatusCode) error = (int)resp.StatusCode + " " + resp.ReasonPhrase;
				}
			} catch (Exception e) {
				error = e is System.Threading.Tasks.TaskCanceledException ? "Request timeout" : (e.InnerException ?? e).Message;
			}
		}

		// a blank texture when the download succeeded (nothing is decoded here)
		public Texture2D texture { get { return error != null ? null : tex ?? (tex = new Texture2D(8, 8)); } }

		public static string UnEscapeURL(string s) { return Uri.UnescapeDataString(s.Replace('+', ' ')); }
	}
}
