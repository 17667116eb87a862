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

		protected static void Do(params string[] lines) { foreach (var l in lines) Start.Host.Do(l); }
		protected static GameObject Get(string name) { return Start.Host.Get(name); }
		protected static T Get<T>(string name) { return Start.Host.Get<T>(name); }
	}
}
