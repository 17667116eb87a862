using System;
using UnityEngine;

namespace Start
{
	/// <summary>
	/// The program a player runs: the splash, the loading scene and the house, played by typed
	/// commands from standard input (see Host.Commands). With no input it runs the loading scene
	/// into the house, taps Continue as a player would, and exits after a short while.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			Host.Setup();
			Host.Load(Host.SplashScene);
			bool typed = Console.IsInputRedirected ? Console.In.Peek() >= 0 : true;
			if (!typed)
			{
				foreach (var line in new[] { "wait 13", "click Continue", "wait 5", "quit" })
					if (!Host.Do(line)) break;
			}
			else
			{
				if (!Console.IsInputRedirected) Console.WriteLine(Host.Commands);
				string line;
				while ((line = Console.ReadLine()) != null)
				{
					try { if (!Host.Do(line)) break; }
					catch (Exception ex) { Console.WriteLine("error: " + ex.Message); }
				}
			}
			PlayerPrefs.Save();
			return Engine.Errors.Count == 0 ? 0 : 1;
		}
	}
}
