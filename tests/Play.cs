using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>A fresh run of the host for each test, with its own PlayerPrefs folder.</summary>
	public abstract class Play : IDisposable
	{
		protected readonly string Data = Path.Combine(Path.GetTempPath(), "game-test-" + Guid.NewGuid().ToString("N"));

		protected Play()
		{
			Start.Host.Setup(Data);
			Engine.ThrowExceptions = false;
			Application.isEditor = true;
		}

		public void Dispose()
		{
			try { Directory.Delete(Data, true); } catch (IOException) { }
		}

		/// <summary>The clock the game saves as "timeOnSave" (PlayerManager's seconds within the month), some seconds back.</summary>
		protected static int Now(int secondsAgo = 0)
		{
			var n = DateTime.Now.AddSeconds(-secondsAgo);
			return n.Second + n.Minute * 60 + n.Hour * 3600 + n.Day * 86400;
		}
		/// <summary>What a label shows, a UI text or a text mesh.</summary>
		protected static string Text(string name) { var t = Get(name); return t.GetComponent<UnityEngine.UI.Text>() != null ? t.GetComponent<UnityEngine.UI.Text>().text : t.GetComponent<TextMesh>().text; }

		protected static void Do(params string[] lines) { foreach (var l in lines) Start.Host.Do(l); }
		protected static GameObject Get(string name) { return Start.Host.Get(name); }
		protected static T Get<T>(string name) { return Start.Host.Get<T>(name); }
	}
}
