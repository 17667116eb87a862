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
			Host.Register(0, "MainMenu", LoadingScene);
			Host.Register(9, "LoadingBack", LoadingBack);
			House.Register();
			Clocks.Register();
			MiniGames.Register();
			Coloring.Register();
		}

		static void Splash()
		{
			Obj("Splash").With<splash>();
		}

		/// <summary>The "Ads" object: the ads bridge and the store side of the shop; it lives on across scenes.</summary>
		public static GameObject AdsObject()
		{
			var ads = Obj("Ads");
			ads.AddComponent<adsUnity>();
			ads.AddComponent<Purchaser>();
			return ads;
		}

		/// <summary>Scene 0: the loading screen with its sounds, dots and Continue button; it holds scene 1 until Continue.</summary>
		static void LoadingScene()
		{
			MainCamera();
			AdsObject();
			var canvas = UI("Canvas");
			var loading = Obj("Loading").With<Loading>(l =>
			{
				l.audsrc = l.gameObject.AddComponent<AudioSource>();
				l.snd1 = Clip("snd1"); l.snd2 = Clip("snd2"); l.snd3 = Clip("snd3");
				l.cekaj1 = 1f; l.cekaj2 = 1f; l.cekaj3 = 1f;
				l.blackScreen = UI("BlackScreen", canvas);
				l.SplashImg = UI("SplashImg", canvas);
				l.LoadingGO = UI("LoadingGO", canvas);
				l.loadingDots = UI("LoadingDots", canvas);
				l.loadingDots.SetActive(false);
			});
			loading.continueBtn = Button("Continue", canvas, () => loading.OpenScene());
		}

		/// <summary>Scene 9: the way back from a mini-game, Loading1's bar, then scene 1.</summary>
		static void LoadingBack()
		{
			MainCamera();
			Obj("Loading").With<Loading1>(l => l.LoadBar = UI("LoadBar").AddComponent<UnityEngine.UI.Image>());
		}
	}
}
