/*
 * Holds the button handlers for the settings screen: opening and leaving it, and sending the
 * player to store pages or web pages outside the game. Handlers that play a click first assign a
 * clip to the room's shared GlobalAudioSource and then call Play, so the clip must be set before
 * Play for the right sound to be heard. Both ways of leaving the screen show the ad banner again
 * and clear MikControl.settingsOpen.
 */
using UnityEngine;
public class Settings : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	/// <summary>
	/// Plays the next-room sound, then lets the room manager switch to the settings view.
	/// </summary>
	public void OpenSet(){
        Managers.Room.GlobalAudioSource.clip = Managers.Room.NexTRoom;
        Managers.Room.GlobalAudioSource.Play();
        Managers.Room.gotoSettings();
	}

	/// <summary>
	/// Shows the banner before the room change and clears the open flag last.
	/// </summary>
	public void QuitSettings()
	{
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        adsUnity.ShowBanner();
        Managers.Room.goToLivingRoom();
		MikControl.settingsOpen=false;
		
	}
	/// <summary>
	/// Same as QuitSettings except that the current room stays active instead of switching to the
	/// living room.
	/// </summary>
	public void QuitSettings2()
	{
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        adsUnity.ShowBanner();
		MikControl.settingsOpen=false;
		
	}

	/// <summary>
	/// Application.OpenURL hands a market: address to the device's store app rather than to a
	/// browser.
	/// </summary>
	public void OpenEllaGame(){
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        Application.OpenURL("market://details?id=com.ella.my.best.friend");

    }

	public void OpenEducationGame(){
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        Application.OpenURL("market://details?id=com.inna.and.tommy");

    }

	public void MoreGames(){
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        Application.OpenURL("https://play.google.com/store/apps/dev?id=0000000000000000000");
	}

	public void OpenWebsite(){
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        Application.OpenURL("http://www.studio.example");
	}

	/// <summary>
	/// From here down, the handlers open their page without the click sound.
	/// </summary>
	public void OpenBob2(){
		Application.OpenURL ("market://details?id=com.mytalking.catbob");

	}

	public void OpenJimmy(){
		Application.OpenURL ("market://details?id=com.jimmy.talking.game");
	}

	public void DinoRoss(){
		Application.OpenURL ("market://details?id=com.dinosaur.talking.game");
	}

	public void Lily1(){
		Application.OpenURL ("market://details?id=com.lily.tallking.game");
	}

	public void OpenPanda(){
		Application.OpenURL ("market://details?id=com.panda.tallking.game");
	}

	public void LilyPro(){
		Application.OpenURL ("market://details?id=com.lily2.tallking.game.pro");
	}

	public void Lily2(){
		Application.OpenURL ("market://details?id=com.lily2.tallking.game");

	}

	public void Izzy(){
		Application.OpenURL ("market://details?id=com.izzy.talking.game");
	}

	public void Bella(){
		Application.OpenURL ("market://details?id=com.bella.talking.game");
	}

	/// <summary>
	/// Opens the same page as Izzy.
	/// </summary>
	public void IzzyOpen(){
		Application.OpenURL ("market://details?id=com.izzy.talking.game");
	}

	public void BobOpen(){
		Application.OpenURL ("market://details?id=com.bob.tallking.game");
	}

	public void GrummpyOpen(){
		Application.OpenURL ("market://details?id=com.grumpy.talking.game");
	}

	public void JackOpen(){
		Application.OpenURL ("market://details?id=com.jack.talking.game");
	}

	public void TommyOpen(){
		Application.OpenURL ("market://details?id=com.tommy.talking.game");
	}

	public void Kuce(){
		Application.OpenURL ("market://details?id=com.buddy.talking.game");
	}

	/// <summary>
	/// Opens the privacy policy web page in the browser.
	/// </summary>
	public void Privacy(){
		Application.OpenURL ("https://privacy.studio.example/");

	}

	/// <summary>
	/// Opens the same page as BobOpen, just as GrummpyOpenSettings and KuceSettings open the same
	/// pages as GrummpyOpen and Kuce.
	/// </summary>
	public void BobOpenSettings(){

		Application.OpenURL ("market://details?id=com.bob.tallking.game");

	}

	public void GrummpyOpenSettings(){

		Application.OpenURL ("market://details?id=com.grumpy.talking.game");

	}

	public void KuceSettings(){
		
		Application.OpenURL ("market://details?id=com.buddy.talking.game");
		
	}

}
