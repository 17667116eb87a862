/*
 * Launches mini-game scenes while keeping the main game's progress. Each public launcher clears or
 * resets a few PlayerPrefs keys, and some of them request an interstitial through adsUnity. Every
 * launcher then calls Zvuk to set the mixer volume from the static MicControlC.IsSound flag.
 * Finally it starts a coroutine on this component. The coroutine saves player and room state
 * through Managers, flushes PlayerPrefs, waits, loads a scene by build index and, outside the
 * editor, passes the game's name to a Java method on the Android activity.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.Audio;

public class GameMiniMAnager : MonoBehaviour {
	/// <summary>
	/// Must be assigned before any launcher runs, because Zvuk uses it before the coroutine starts;
	/// if it is null the exception stops the launch and no scene loads.
	/// </summary>
	public AudioMixer mixer;
	
	int laze2;
	int laze1;
	/// <summary>
	/// Each mini-game scene starts with the mixer set here: -3.9 dB when IsSound is true (sound
	/// on), otherwise -80 dB, effectively silent.
	/// </summary>
	public void Zvuk(){
		// IsSound is read at call time, so changing it later does not touch the volume set here.
		if (MicControlC.IsSound == false) {
			// SetFloat only works if "MasterVolume" is an exposed parameter of this mixer;
			// otherwise it returns false and the volume stays where it was.
			mixer.SetFloat ("MasterVolume", -80);
		} else {
			mixer.SetFloat ("MasterVolume", -3.9f);
		}
	}

	public void OpenCircle()
	{
		// Clears per-session counters the circle game reads, so every launch starts from zero.
		PlayerPrefs.DeleteKey ("CircleCoins");
		Zvuk ();
		// StartCoroutine runs the coroutine up to its first yield straight away, so the saves
		// finish before this method returns and only the scene load is delayed. If this object is
		// disabled or destroyed during the wait, the scene is never loaded.
		StartCoroutine (WaithCircle (0.3f));
	}

	public void OpenJump()
	{
		// The deletion only reaches disk through the PlayerPrefs.Save in the coroutine, which runs
		// right after this.
		PlayerPrefs.DeleteKey ("brojacZaReklameTapAndJump");
		Zvuk ();
		StartCoroutine (WaithJump (0.3f));
	}
	public void CatFly()
	{
		// Unlike most launchers, CatFly clears no keys before launching.
		Zvuk ();
		StartCoroutine (WaithCatFly (0.3f));
	}
	public void OpenSatici()
	{
		PlayerPrefs.DeleteKey ("ukupnoCoinsClocks");
		Zvuk ();
		StartCoroutine (WaithSatici (0.3f));
	}
	public void OpenKrofnica()
	{
		PlayerPrefs.DeleteKey ("brojacZaReklameDonut");
		Zvuk ();
		StartCoroutine (WaithKrofna (0.3f));
	}
	public void Brickopen()
	{
		PlayerPrefs.DeleteKey ("brojacZaReklameBrick");
		// Requests an interstitial before the 0.3 second delay and scene load.
		adsUnity.ShowInterstitial ("MiniLoad4Lok"); 
		Zvuk ();
		StartCoroutine (WaithBrick (0.3f));
	}

	public void OpenBirds()
	{
		// Both score keys are removed, so the birds game reads its defaults for them.
		PlayerPrefs.DeleteKey ("ScoreNovi");
		PlayerPrefs.DeleteKey ("ScoreNoviDijamant");
		Zvuk ();
		StartCoroutine (WaithBirds (0.3f));
	}
	public void OpenKola()
	{
		PlayerPrefs.DeleteKey ("dodajNovac");
		PlayerPrefs.DeleteKey ("DiamantMini");
		Zvuk ();
		StartCoroutine (WaithKola (0.3f));
	}
	public void OpenStrela()
	{
		// The result of the ad request is not checked, so the scene still loads 0.3 seconds later.
		// The placement name is the same one Brickopen and OpenX_Ox use.
		adsUnity.ShowInterstitial ("MiniLoad4Lok"); 
		Zvuk ();
		StartCoroutine (WaithStrela (0.3f));
	}
	public void Open2048()
	{
		// Like CatFly, this launcher resets nothing before the launch.
		Zvuk ();
		StartCoroutine (Waith2048 (0.3f));
	}
	public void OpenDrawLines()
	{
		PlayerPrefs.DeleteKey ("brojacZaReklameDrawLines");
		Zvuk ();
		StartCoroutine (WaithDraw (0.3f));
	}
	public void OpenX_Ox()
	{
		PlayerPrefs.DeleteKey ("brojacZaReklameXOX");
		adsUnity.ShowInterstitial ("MiniLoad4Lok"); 
		Zvuk ();
		StartCoroutine (WaithX_Ox (0.3f));
	}
	public void Bubbles()
	{
		PlayerPrefs.DeleteKey ("PareBubbles");
		Zvuk ();
		StartCoroutine (WaithBubbles (0.3f));
	}


	/// <summary>
	/// Every launch coroutine follows the same order: mark firstLaunch, save player stats and the
	/// current room, flush PlayerPrefs, wait, load the scene, then report the game name. Saving
	/// before loading matters because the room scene and its managers go away with the load.
	/// </summary>
	IEnumerator WaithCircle(float time)
	{
		// Only written once; later launches leave the existing value unchanged.
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		// Both calls run before the Save below, so anything they store in PlayerPrefs is included
		// in that flush.
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		// Forces the writes to disk so progress survives if the app is killed inside the
		// mini-game.
		PlayerPrefs.Save ();
		// Uses the literal 0.3 seconds; the time argument has no effect.
		yield return new WaitForSeconds (0.3f);
		// Scene indices are build-settings positions; reordering scenes breaks each launcher.
		Application.LoadLevel (2);
		// The Android activity call is skipped in the editor, where there is no Java activity.
		if (!Application.isEditor)
		{
			// The using blocks dispose the Java class and activity references as soon as the call
			// returns.
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					// The string passed here is the event name sent to analytics; keep it stable
					// across releases.
					obj_Activity.Call ("callFlurry_single", "CircleGame");
				}
			}
		}
	}
	IEnumerator WaithJump(float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		// This key is removed before the Save, so the deletion is written to disk together with
		// the other state.
		PlayerPrefs.DeleteKey ("CircleCoinsTap");
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		// The jump game gets a first-entry flag, both in the static field and in PlayerPrefs, so
		// it is seen after the scene change.
		UIController.prviUlaz = true;
		// PlayerPrefs has no bool type, so true is stored as 1 and false as 0.
		PlayerPrefs.SetInt("prviUlaz", UIController.prviUlaz ? 1 : 0); 
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (3);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "JumpGame");
				}
			}
		}

	}
	IEnumerator WaithCatFly(float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		// These three prints only write the stat values to the Unity console and do not affect the
		// launch.
		print (Managers.Player.play.value);
		print (Managers.Player.sleep.value);
		print (Managers.Player.eat.value);

		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (4);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "CatFlyGame");
				}
			}
		}
	}
	IEnumerator WaithSatici(float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (5);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					// The reported name is passed as a literal string, separately from the scene
					// index above it.
					obj_Activity.Call ("callFlurry_single", "SaticiGame");
				}
			}
		}
	}
	IEnumerator WaithStrela( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (6);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					// The reported name is ArcherGame, not the method's name. Anything that looks
					// up this event needs the exact string.
					obj_Activity.Call ("callFlurry_single", "ArcherGame");
				}
			}
		}
	}
	IEnumerator WaithKola(float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		// Index 8. Indices 7, 9, 12, 13 and 16 are not loaded by any launcher here, so scenes at
		// those positions can move without breaking these calls.
		Application.LoadLevel (8);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					// This game is reported as CarsGame.
					obj_Activity.Call ("callFlurry_single", "CarsGame");
				}
			}
		}
	}
	IEnumerator WaithX_Ox( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (10);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "X_OX_Game");
				}
			}
		}
	}
	IEnumerator WaithBubbles( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (11);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "BubblesGame");
				}
			}
		}
	}
	IEnumerator Waith2048( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();

		yield return new WaitForSeconds (0.3f);
		// Index 14; the birds launcher uses 15.
		Application.LoadLevel (14);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "2048_Game");
				}
			}
		}
	}

	IEnumerator WaithDraw( float time)
	{
		// The draw game's coins reset to zero before entry.
		PlayerPrefs.SetInt ("DrawPare",0);
		// DrawPare is reset before the firstLaunch check, while the brick and donut launchers
		// reset their keys after it. The result is the same, because every write comes before the
		// Save.
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (18);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "DrawLinesGame");
				}
			}
		}
	}

	IEnumerator WaithBrick( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		// The brick game's stored coins start at 0 each launch.
		PlayerPrefs.SetFloat ("pareBreak", 0f);

		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		// Index 17, which is not in numeric order with the draw game's 18 or the birds game's 15.
		Application.LoadLevel (17);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "BrickGame");
				}
			}
		}
	}

	IEnumerator WaithBirds( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		Application.LoadLevel (15);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "BirdsGame");
				}
			}
		}
	}

	IEnumerator WaithKrofna( float time)
	{
		if (!PlayerPrefs.HasKey ("firstLaunch")) {
			PlayerPrefs.SetInt ("firstLaunch", 1);
		}
		// Reset read by the donut game on entry.
		PlayerPrefs.SetInt ("LopticaSkace",0);
		Managers.Player.AutoSavePlayerPrefs();
		Managers.Room.SaveLastRoom ();
		PlayerPrefs.Save ();
		yield return new WaitForSeconds (0.3f);
		// Index 19 is the highest index any launcher here loads.
		Application.LoadLevel (19);
		if (!Application.isEditor)
		{
			using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass ("com.unity3d.player.UnityPlayer"))
			{
				using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic <AndroidJavaObject>("currentActivity"))
				{
					obj_Activity.Call ("callFlurry_single", "DonutGame");
				}
			}
		}
	}
}
