/*
 * Starts the game as a player coming back. Prefs for coins, hunger, sleep and save time are set, a
 * session opens a mini-game from the bedroom, and the host is set up again on the same PlayerPrefs
 * folder. The splash scene must then offer Continue and open the house with every manager started,
 * saved values restored and the bedroom shown. A second test checks that Layer1 moves a particle
 * renderer to the "fire" sorting layer.
 */
using Start;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class StartTests : Play
	{
		[Fact]
		public void LoadingSceneOpensTheHouseWithEveryManagerStartedAndSavedStateBack()
		{
			PlayerPrefs.SetInt("coins", 321);
			PlayerPrefs.SetInt("firstLaunch", 1);
			PlayerPrefs.SetFloat("eatValue", 77f);
			PlayerPrefs.SetInt("timeOnSave", Now());
			PlayerPrefs.SetInt("isAwake", 1);
			PlayerPrefs.SetFloat("sleepValue", 50f);
			// The last session launched a mini-game from the bedroom.
			Host.Load(1);
			Do("wait 1", "click GoBedRoom", "click GoMiniGames", "click OpenKola", "wait 0.4");
			// Restarts the host on the same data folder, so the saved prefs carry over.
			Host.Setup(Data);

			Host.Load(Host.SplashScene);
			Do("wait 13");
			// Thirteen seconds on the splash scene leave "intCount" at 5.
			Assert.Equal(5, PlayerPrefs.GetInt("intCount"));
			Assert.Equal(0, Application.loadedLevel);
			Assert.True(Get("Continue").activeInHierarchy);
			Do("click Continue", "wait 1");

			Assert.Equal(1, Application.loadedLevel);
			foreach (var manager in Get("GameManagers").GetComponents<IGameManager>())
				Assert.Equal(ManagerStatus.Started, manager.status);
			Assert.Equal(321, Managers.Coin.value);
			// Hunger may drop slightly from the saved 77 during the wait.
			Assert.InRange(Managers.Player.eat.value, 75f, 77f);
			Assert.True(Managers.Room.BedRoom.activeSelf);
			Assert.False(Managers.Room.livingRoom.activeSelf);
			Assert.Empty(Engine.Errors);
		}

		[Fact]
		public void Layer1PutsAParticleSystemOnTheFireLayer()
		{
			Host.Register(99, "Fire", () => Build.Obj("Fire").With<ParticleSystem>().gameObject.With<ParticleSystemRenderer>().gameObject.AddComponent<Layer1>());
			Host.Load(99);
			var fire = Get<Renderer>("Fire");
			Assert.Equal("fire", fire.sortingLayerName);
			// Layer1 also sets the sorting order to 50000.
			Assert.Equal(50000, fire.sortingOrder);
		}
	}
}
