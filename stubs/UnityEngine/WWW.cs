// Stand-in for the Unity engine: WWW and WWWForm over real HTTP (System.Net.Http); file:// URLs read the disk.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public sealed class WWWForm
	{
		readonly List<KeyValuePair<string, string>> m_Fields = new List<KeyValuePair<string, string>>();
		readonly List<Tuple<string, byte[], string, string>> m_Files = new List<Tuple<string, byte[], string, string>>();
		public void AddField(string fieldName, string value) { m_Fields.Add(new KeyValuePair<string, string>(fieldName, value ?? "")); }
		/// <summary>
		/// The encoding argument is ignored in this stub, unlike Unity, which uses it to encode the
		/// field value.
		/// </summary>
		public void AddField(string fieldName, string value, Encoding e) { AddField(fieldName, value); }
		public void AddField(string fieldName, int i) { AddField(fieldName, i.ToString()); }
		public void AddBinaryData(string fieldName, byte[] contents) { AddBinaryData(fieldName, contents, fieldName + ".dat", "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName) { AddBinaryData(fieldName, contents, fileName, "application/octet-stream"); }
		public void AddBinaryData(string fieldName, byte[] contents, string fileName, string mimeType) { m_Files.Add(Tuple.Create(fieldName, contents, fileName, mimeType)); }
		public Dictionary<string, string> headers { get { return new Dictionary<string, string> { { "Content-Type", m_Files.Count > 0 ? "multipart/form-data" : "application/x-www-form-urlencoded" } }; } }
		public byte[] data { get { return Content().ReadAsByteArrayAsync().Result; } }

		internal HttpContent Content()
		{
			if (m_Files.Count == 0) return new FormUrlEncodedContent(m_Fields);
			MultipartFormDataContent c = new MultipartFormDataContent();
			foreach (KeyValuePair<string, string> f in m_Fields) c.Add(new StringContent(f.Value), f.Key);
			foreach (Tuple<string, byte[], string, string> f in m_Files)
			{
				ByteArrayContent b = new ByteArrayContent(f.Item2);
				b.Headers.ContentType = new System.Net.Http.Headers.MediaTypeHeaderValue(f.Item4);
				c.Add(b, f.Item1, f.Item3);
			}
			return c;
		}
	}

	public sealed class WWW : IDisposable
	{
		static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(60) };
		readonly Task m_Task;
		volatile bool m_Done;
		byte[] m_Bytes = new byte[0];
		string m_Error;
		AssetBundle m_Bundle;
		public Dictionary<string, string> responseHeaders = new Dictionary<string, string>();

		public WWW(string url) : this(url, (HttpContent)null, null) { }
		public WWW(string url, WWWForm form) : this(url, form == null ? null : form.Content(), null) { }
		public WWW(string url, byte[] postData) : this(url, postData == null ? null : new ByteArrayContent(postData), null) { }
		public WWW(string url, byte[] postData, Dictionary<string, string> headers) : this(url, postData == null ? null : new ByteArrayContent(postData), headers) { }
		WWW(string url, HttpContent post, Dictionary<string, string> headers)
		{
			this.url = url;
			m_Task = Task.Run(async () =>
			{
				try
				{
					if (url.StartsWith("file://", StringComparison.OrdinalIgnoreCase))
					{
						string path = Uri.UnescapeDataString(url.Substring(7));
						if (path.StartsWith("/") && path.Length > 2 && path[2] == ':') path = path.Substring(1);
						if (File.Exists(path)) m_Bytes = File.ReadAllBytes(path);
						else m_Error = "Couldn't open file " + path;
						return;
					}
					HttpRequestMessage req = new HttpRequestMessage(post == null ? HttpMethod.Get : HttpMethod.Post, url) { Content = post };
					if (headers != null)
						foreach (KeyValuePair<string, string> h in headers)
							if (!req.Headers.TryAddWithoutValidation(h.Key, h.Value) && post != null)
							{
								post.Headers.Remove(h.Key);
								post.Headers.TryAddWithoutValidation(h.Key, h.Value);
							}
					using (HttpResponseMessage res = await s_Client.SendAsync(req).ConfigureAwait(false))
					{
						m_Bytes = await res.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
						foreach (KeyValuePair<string, IEnumerable<string>> h in res.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
						foreach (KeyValuePair<string, IEnumerable<string>> h in res.Content.Headers) responseHeaders[h.Key.ToUpperInvariant()] = string.Join(",", h.Value);
						if (!res.IsSuccessStatusCode) m_Error = (int)res.StatusCode + " " + res.ReasonPhrase;
					}
				}
				catch (Exception e)
				{
					m_Error = e.InnerException != null ? e.InnerException.Message : e.Message;
				}
				finally { m_Done = true; }
			});
		}
		public static string EscapeURL(string s) { return Uri.EscapeDataString(s ?? ""); }

		public string url { get; private set; }
		public bool isDone { get { return m_Done; } }
		/// <summary>
		/// Progress only ever reads 0 or 1 in this stub, unlike Unity, which reports fractional
		/// download progress while the request runs.
		/// </summary>
		public float progress { get { return m_Done ? 1f : 0f; } }
		public int size { get { return m_Done ? m_Bytes.Length : 0; } }
		public string error { get { Wait(); return m_Error; } }
		public byte[] bytes { get { Wait(); return m_Bytes; } }
		public string text
		{
			get
			{
				Wait();
				using (StreamReader r = new StreamReader(new MemoryStream(m_Bytes), Encoding.UTF8, true)) return r.ReadToEnd();
			}
		}
		public Texture2D texture { get { Texture2D t = new Texture2D(2, 2); LoadImageIntoTexture(t); return t; } }
		public void LoadImageIntoTexture(Texture2D tex) { Wait(); if (m_Error == null) tex.LoadImage(m_Bytes); }
		public AssetBundle assetBundle { get { Wait(); if (m_Bundle == null && m_Error == null) m_Bundle = AssetBundle.FromBytes(m_Bytes); return m_Bundle; } }
		public AudioClip audioClip { get { Wait(); return AudioClip.FromBytes(Path.GetFileNameWithoutExtension(url), m_Bytes); } }
		/// <summary>
		/// Both GetAudioClip overloads ignore threeD and stream in this stub, unlike Unity, which
		/// uses them to set up the clip.
		/// </summary>
		public AudioClip GetAudioClip(bool threeD) { return audioClip; }
		public AudioClip GetAudioClip(bool threeD, bool stream) { return audioClip; }
		// As in Unity, reading the result of an unfinished request blocks until it is done.
		void Wait() { if (!m_Done) m_Task.Wait(); }
		/// <summary>
		/// Dispose does nothing in this stub, unlike Unity, which aborts the request and frees its
		/// resources.
		/// </summary>
		public void Dispose() { }
	}
}
