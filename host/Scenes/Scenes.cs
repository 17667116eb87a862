using UnityEngine;
using static Start.Build;

namespace Start
{
	/// <summary>Every scene the scripts load and whose scripts are here; unregistered scenes load empty.</summary>
	public static partial class Scenes
	{
		public static void RegisterAll()
		{
			Host.Register(Host.SplashScene, "Splash", Splash);
			House.Register();
			Clocks.Register();
			MiniGames.Register();
			Coloring.Register();
		}

		static void Splash()
		{
			Obj("Splash").With<splash>();
		}
	}
}
