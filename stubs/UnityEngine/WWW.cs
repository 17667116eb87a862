// Stand-in for the Unity engine: WWW downloads and AssetBundle. file:// addresses are read from
// disk; http(s) addresses go to the server named by the setting GAME_WWW_BASE (scheme, host and
// port on this machine, e.g. http://127.0.0.1:8080) with the address's path kept, never to the
// host the code names; without the setting they fail as with no network.
// An AssetBundle here is a zip archive whose entries are PNG images; LoadAsset<Texture2D>(name)
// gives the entry of that name (extension left out) as a texture.
using System;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
	public class WWW : CustomYieldInstruction, IDisposable
	{
		static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(20) };
		readonly Task<byte[]> task;
		public readonly string url;

		public WWW(string url)
		{
			this.url = url;
			task = Task.Run(() => Fetch(url));
		}

		/// <summary>The address a request really goes to: file paths as they are, web ones to GAME_WWW_BASE.</summary>
		public static string Resolve(string url)
		{
			if (url.StartsWith("file:")) return url.Substring(5).TrimStart('/').Insert(0, "/");
			var baseUrl = Environment.GetEnvironmentVariable("GAME_WWW_BASE");
			if (string.IsNullOrEmpty(baseUrl)) return null;
			return baseUrl.TrimEnd('/') + new Uri(url).PathAndQuery;
		}

		static async Task<byte[]> Fetch(string url)
		{
			var target = Resolve(url);
			if (target == null) throw new IOException("Cannot resolve destination host");
			if (!target.StartsWith("http")) return File.ReadAllBytes(target);
			using (var response = await client.GetAsync(target))
			{
				if (!response.IsSuccessStatusCode) throw new IOException((int)response.StatusCode + " " + response.ReasonPhrase);
				return await response.Content.ReadAsByteArrayAsync();
			}
		}

		/// <summary>A frame of the stand-in takes no real time: a request still under way is finished (or has failed, at the latest by the client's timeout) before the frame goes on, so the outcome does not hang on the machine's speed.</summary>
		bool Done() { ((IAsyncResult)task).AsyncWaitHandle.WaitOne(); return true; }
		public bool isDone { get { return Done(); } }
		public float progress { get { return Done() ? 1f : 0.5f; } }
		public override bool keepWaiting { get { return !Done(); } }
		public string error { get { return !task.IsCompleted ? null : task.IsFaulted ? (task.Exception.InnerException ?? task.Exception).Message : null; } }
		public byte[] bytes { get { return task.IsCompleted && !task.IsFaulted ? task.Result : new byte[0]; } }
		public string text { get { return Encoding.UTF8.GetString(bytes); } }
		public Texture2D texture
		{
			get { var t = new Texture2D(2, 2); t.LoadImage(bytes); return t; }
		}
		public AssetBundle assetBundle { get { return AssetBundle.FromBytes(bytes); } }
		public void Dispose() { }
	}

	public class AssetBundle : Object
	{
		byte[] data;
		internal static AssetBundle FromBytes(byte[] bytes) { return new AssetBundle { data = bytes }; }
		public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }
		public Object LoadAsset(string name, Type type)
		{
			using (var zip = new ZipArchive(new MemoryStream(data), ZipArchiveMode.Read))
			{
				var entry = zip.Entries.FirstOrDefault(e => Path.GetFileNameWithoutExtension(e.FullName) == name);
				if (entry == null) return null;
				var ms = new MemoryStream();
				using (var s = entry.Open()) s.CopyTo(ms);
				var tex = new Texture2D(2, 2) { name = name };
				tex.LoadImage(ms.ToArray());
				return tex;
			}
		}
		public void Unload(bool unloadAllLoadedObjects) { }
	}
}
