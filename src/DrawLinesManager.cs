/*
 * Runs a timed grid level scene: it chooses which level grid to show, handles pause, sound and
 * result panels, and keeps a coin count. The level index is read from and written to PlayerPrefs
 * key LevelBroj, and a saved coin total is kept under DrawPare. Start, each Open method and
 * CompletedOpen clear the full set of static KockaEnter drawing flags before a grid becomes
 * active. Grid1 counts down a shared timer and sends GameOverFunc here by message, and cleanup of
 * drawn pieces goes through the FindAndDestroy object, also by message. Every frame, Update hides
 * the tagged child sprites of any color whose finished flag is still false.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class DrawLinesManager : MonoBehaviour {

	/// <summary>
	/// Scratch arrays that the hide helpers refill from a tag search on every call.
	/// </summary>
	private GameObject[] PlavaPolja;
	private GameObject[] ZelenaPolja;
	private GameObject[] CrvenaPolja;

    public GameObject PickMenu;
    public GameObject Object3x3;
    public GameObject Object4x4;
    public GameObject Object5x5;
    public GameObject[] Grid3x3Level;
    public GameObject[] Grid4x4Level;
    public GameObject[] Grid5x5Level;
    /// <summary>
    /// Picks the level array for the current board size from Scroller's static flags, with 5x5
    /// checked before 4x4. If both are set, 5x5 wins; if neither is set, 3x3 is used.
    /// </summary>
    GameObject[] GridLevel { get { return Scroller.on5x5 ? Grid5x5Level : Scroller.on4x4 ? Grid4x4Level : Grid3x3Level; } }
    /// <summary>
    /// Index into the active level array, stored as LevelBroj; one index is shared by all three
    /// sizes.
    /// </summary>
    public int PickLeveL;
    /// <summary>
    /// Coins earned in this session; each completed level adds 2.
    /// </summary>
    public int Pare;
    /// <summary>
    /// Static saved coin total, mirrored to PlayerPrefs key DrawPare.
    /// </summary>
    public static int PareCuvaj;
    public Text PareText;

    /// <summary>
    /// Static sound flag, true when sound is on. Start forces it true and ContinueOver reads it.
    /// </summary>
    public static bool zvuk = true;

    public GameObject Completed;
    public GameObject GameOver;
    public GameObject WatchVideo;
    public GameObject AreYouSure;
    public GameObject ThanksForWatching;

    public GameObject PauseMeni;
    public GameObject GridBackground;
    public GameObject GridSve;
    public GameObject Strelice;

    public Image Zvuk1;
    public Sprite SndOn;
    public Sprite SndOFF;

    public AudioSource menuSnd;
    public AudioSource clickSnd;
    public AudioSource completeSnd;
    public AudioSource completeSnd1;

    private int gameOverBrojac;

    public Text Text;
    public Text TextScore;

    /// <summary>
    /// Set true by Odgledano after a rewarded video, which makes the score show double.
    /// GameOverFunc and Restart clear it.
    /// </summary>
    private bool odgledanoB;

    /// <summary>
    /// Hides the sprites but keeps the objects active, so the next tag search finds them again.
    /// FindGameObjectsWithTag only returns active objects.
    /// </summary>
    void UnistiCrvene1()
    {
        CrvenaPolja = GameObject.FindGameObjectsWithTag("CrvenChild");
        foreach (GameObject target in CrvenaPolja)
        {
            target.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void UnistiZelene1()
    {
        ZelenaPolja = GameObject.FindGameObjectsWithTag("ZelenChild");
        foreach (GameObject target in ZelenaPolja)
        {
            target.GetComponent<SpriteRenderer>().enabled = false;
        }
    }
    void UnistiPlave1()
    {
        PlavaPolja = GameObject.FindGameObjectsWithTag("PlavChild");
        foreach (GameObject target in PlavaPolja)
        {
            target.GetComponent<SpriteRenderer>().enabled = false;
        }
    }

    /// <summary>
    /// Scene entry: forces sound on, hides every colored child sprite, resets KockaEnter's shared
    /// state and shows the saved level from the 3x3 set.
    /// </summary>
    public void Start()
    {
        zvuk = true;

        UnistiCrvene1();
        UnistiPlave1();
        UnistiZelene1();
        PauseMeni.SetActive(false);

		KockaEnter.KojaLoptica = null;
		KockaEnter.KojaLopticaC = null;
		KockaEnter.KojaLopticaZ = null;
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        KockaEnter.LopticaPClicked = false;
        KockaEnter.LopticaCClicked = false;
        KockaEnter.LopticaZClicked = false;
        KockaEnter.StartDrawing = false;
        KockaEnter.CompleteDrawing = false;

        // Defaults to 0 when the key is absent; a stored value outside Grid3x3Level's range makes
        // the next line throw.
        PickLeveL = PlayerPrefs.GetInt("LevelBroj", 0);
        Grid3x3Level[PickLeveL].SetActive(true);

        Completed.SetActive(false);
        GameOver.SetActive(false);

        // With no default given, a missing key reads as 0.
        PareCuvaj = PlayerPrefs.GetInt("DrawPare");
    }

    /// <summary>
    /// Button handler that leaves the pick menu for the 3x3 board. It runs the same reset as Start
    /// and then activates the saved level.
    /// </summary>
    public void Open3x3()
    {
        PickMenu.SetActive(false);
        Object3x3.SetActive(true);
        PauseMeni.SetActive(false);

		KockaEnter.KojaLoptica = null;
		KockaEnter.KojaLopticaC = null;
		KockaEnter.KojaLopticaZ = null;
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        KockaEnter.LopticaPClicked = false;
        KockaEnter.LopticaCClicked = false;
        KockaEnter.LopticaZClicked = false;
        KockaEnter.StartDrawing = false;
        KockaEnter.CompleteDrawing = false;

        PickLeveL = PlayerPrefs.GetInt("LevelBroj", 0);
        Grid3x3Level[PickLeveL].SetActive(true);

        Completed.SetActive(false);
        GameOver.SetActive(false);
    }

    /// <summary>
    /// Same as Open3x3, but the saved index must also be valid for Grid4x4Level.
    /// </summary>
    public void Open4x4()
    {
        PickMenu.SetActive(false);
        Object4x4.SetActive(true);
        PauseMeni.SetActive(false);

        KockaEnter.KojaLoptica = null;
        KockaEnter.KojaLopticaC = null;
        KockaEnter.KojaLopticaZ = null;
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        KockaEnter.LopticaPClicked = false;
        KockaEnter.LopticaCClicked = false;
        KockaEnter.LopticaZClicked = false;
        KockaEnter.StartDrawing = false;
        KockaEnter.CompleteDrawing = false;

        PickLeveL = PlayerPrefs.GetInt("LevelBroj", 0);
        Grid4x4Level[PickLeveL].SetActive(true);

        Completed.SetActive(false);
        GameOver.SetActive(false);
    }

    /// <summary>
    /// Same as Open3x3, but the saved index must also be valid for Grid5x5Level.
    /// </summary>
    public void Open5x5()
    {
        PickMenu.SetActive(false);
        Object5x5.SetActive(true);
        PauseMeni.SetActive(false);

        KockaEnter.KojaLoptica = null;
        KockaEnter.KojaLopticaC = null;
        KockaEnter.KojaLopticaZ = null;
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        KockaEnter.LopticaPClicked = false;
        KockaEnter.LopticaCClicked = false;
        KockaEnter.LopticaZClicked = false;
        KockaEnter.StartDrawing = false;
        KockaEnter.CompleteDrawing = false;


        PickLeveL = PlayerPrefs.GetInt("LevelBroj", 0);
        Grid5x5Level[PickLeveL].SetActive(true);

        Completed.SetActive(false);
        GameOver.SetActive(false);

    }

    public void Quit()
    {
        // OpenPause sets the time scale to 0, and that global value carries into the next scene,
        // so it is restored before scene index 9 loads.
        Time.timeScale = 1;
        Application.LoadLevel(9);
        Debug.Log("QUIT");
    }

    /// <summary>
    /// Undoes OpenPause: it hides the pause menu, restores time and shows the grid and arrows
    /// again.
    /// </summary>
    public void PlayButton()
    {
        PauseMeni.SetActive(false);
        Time.timeScale = 1;

        GridSve.SetActive(true);
        Strelice.SetActive(true);
    }

    /// <summary>
    /// Toggles the static sound flag, the button sprite and five audio sources. Unmuting sets fixed
    /// levels rather than earlier ones, so menuSnd is set back to 0.5 even after GameOverFunc has
    /// zeroed it.
    /// </summary>
    public void Zvuk()
    {
        if(zvuk)
        {
            zvuk = false;
            Zvuk1.sprite = SndOFF;
            GetComponent<AudioSource>().volume = 0;
            menuSnd.volume = 0;
            clickSnd.volume = 0;
            completeSnd.volume = 0;
            completeSnd1.volume = 0;
        }
        else 
        {
            zvuk = true;
            Zvuk1.sprite = SndOn;
            menuSnd.volume = 0.5f;
            clickSnd.volume = 0.7f;
            GetComponent<AudioSource>().volume = 0.7f;
            completeSnd.volume = 0.7f;
            completeSnd1.volume = 0.5f;
        }
    }

    /// <summary>
    /// A time scale of 0 makes Time.deltaTime 0, so Grid1's countdown and scaled-time waits stop
    /// while paused.
    /// </summary>
    public void OpenPause()
    {
        PauseMeni.SetActive(true);
        Time.timeScale = 0;
        GridSve.SetActive(false);
        Strelice.SetActive(false);
    }
	// Update is called once per frame
	public void Update () {
        // GetKey stays true on every frame the key is held, so OpenPause repeats until the key is
        // released.
        if(Input.GetKey(KeyCode.Escape))
        {
            OpenPause();
        }

        // A color's child sprites are hidden again on every frame until its KockaEnter finished
        // flag becomes true, so they can stay visible only after that.
        if(!KockaEnter.Zavrseno)
        {
            UnistiPlave1();
        }
        if(!KockaEnter.ZavrsenoC)
        {
            UnistiCrvene1();
        }
        if(!KockaEnter.ZavrsenoZ)
        {
            UnistiZelene1();
        }
	}

    /// <summary>
    /// Level-win handler: it adds 2 coins to both the session count and the saved total and saves
    /// them at once, resets the shared state, removes drawn pieces, shows Completed and hides the
    /// level grids. Example: Pare 4 and PareCuvaj 20 become 6 and 22.
    /// </summary>
    public void CompletedOpen()
    {
        GridBackground.SetActive(false);

        Pare = Pare + 2;

        PareText.text = Pare.ToString();

        PareCuvaj = PareCuvaj + 2;
        PlayerPrefs.SetInt("DrawPare", PareCuvaj);
        PlayerPrefs.Save();
        

        KockaEnter.KojaLoptica = null;
        KockaEnter.KojaLopticaC = null;
        KockaEnter.KojaLopticaZ = null;
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        KockaEnter.LopticaPClicked = false;
        KockaEnter.LopticaCClicked = false;
        KockaEnter.LopticaZClicked = false;
        KockaEnter.StartDrawing = false;
        KockaEnter.CompleteDrawing = false;

        if(!KockaEnter.CompleteDrawing)
        {
            if(!KockaEnter.Zavrseno)
            {
                Debug.Log("ZoviUnistiP");
                // GameObject.Find only returns active objects, so an active object named
                // FindAndDestroy must exist; otherwise Find returns null and the call throws.
                GameObject.Find("FindAndDestroy").SendMessage("UnistiPlave");
            }
            if(!KockaEnter.ZavrsenoC)
            {
                Debug.Log("ZoviUnistiC");
                GameObject.Find("FindAndDestroy").SendMessage("UnistiCrvene");
            }
            if(!KockaEnter.ZavrsenoZ)
            {
                Debug.Log("ZoviUnistiZ");
                GameObject.Find("FindAndDestroy").SendMessage("UnistiZelene");
            }

        }
        KockaEnter.CompleteDrawing = false;
        KockaEnter.StartDrawing = false;


        Completed.SetActive(true);
        GameObject.Find("FindAndDestroy").SendMessage("UnistiZelene");
        GameObject.Find("FindAndDestroy").SendMessage("UnistiCrvene");
        GameObject.Find("FindAndDestroy").SendMessage("UnistiPlave");
        // Deactivates every level of the current size, not only PickLeveL, so whichever one was
        // shown is hidden.
        foreach (GameObject target in GridLevel)
        {
            target.SetActive(false);
        }
    }


    /// <summary>
    /// Moves to the next level, stores the index without an explicit Save, shows that grid and
    /// resets the shared countdown to 10 seconds.
    /// </summary>
    public void Continue()
    {
        GridBackground.SetActive(true);
        // The level wraps after 9 back to 0, so each size's level array needs at least 10 entries.
        PickLeveL++;
        if(PickLeveL > 9)
        {
            PickLeveL = 0;
        }

        PlayerPrefs.SetInt("LevelBroj", PickLeveL);

        Completed.SetActive(false);
        GridLevel[PickLeveL].SetActive(true);
        Grid1.Timer = 10;
    }

    public void Score()
    {
        StartCoroutine(prikaziScore());
    }
    /// <summary>
    /// The 0.15 s wait runs on scaled time, so it does not finish while the time scale is 0.
    /// </summary>
    IEnumerator prikaziScore()
    {
        yield return new WaitForSeconds(0.15f);
        if(!odgledanoB)
        {
            TextScore.text = Pare.ToString();
        }
        else
        {
            // Example: 6 session coins display as 12 after a watched video.
            int ukupanScore = Pare * 2;
            TextScore.text = ukupanScore.ToString();
        }   
    }


    /// <summary>
    /// Replays the saved level after game over. It re-reads the index, reactivates that grid, hides
    /// both panels, sets the menu volume from the sound flag and resets the timer.
    /// </summary>
    public void ContinueOver()
    {
        PickLeveL = PlayerPrefs.GetInt("LevelBroj", 0);
        GridLevel[PickLeveL].SetActive(true);

        Completed.SetActive(false);
        GameOver.SetActive(false);
        GridBackground.SetActive(true);
        menuSnd.volume = zvuk ? 0.5f : 0;

        Grid1.Timer = 10;
    }

    /// <summary>
    /// Timeout handler: it clears the finished flags, removes drawn pieces and plays this object's
    /// own AudioSource. It then offers the rewarded video, or shows Game Over with the score.
    /// </summary>
    public void GameOverFunc()
    {
        // Grid1 sends this message on every frame while Timer is below 0 and its level is active;
        // the level is deactivated below, so the body runs once.
        KockaEnter.Zavrseno = false;
        KockaEnter.ZavrsenoC = false;
        KockaEnter.ZavrsenoZ = false;
        odgledanoB = false;

        GridBackground.SetActive(false);
        menuSnd.volume = 0;
        GetComponent<AudioSource>().Play();
        GameObject.Find("FindAndDestroy").SendMessage("UnistiCrvene");
        GameObject.Find("FindAndDestroy").SendMessage("UnistiZelene");
        GameObject.Find("FindAndDestroy").SendMessage("UnistiPlave");

        // The video panel appears only when adsUnity reports a rewarded video and Pare is above 0.
        // For example, with a video ready and Pare 0, Game Over and the score show directly.
        if (adsUnity.IMA_rewardVideo)
        {
            if(Pare > 0)
            {
                WatchVideo.SetActive(true);                
            }
            else
            {
                GameOver.SetActive(true);
                Score();
            }
        }
        else
        {
            GameOver.SetActive(true);
            Score();
        }

        // Stored without an explicit Save, so it reaches disk on a later Save call or on
        // application quit.
        PlayerPrefs.SetInt("DrawPare", PareCuvaj);

        foreach (GameObject target in GridLevel)
        {
            target.SetActive(false);
        }
    }

    /// <summary>
    /// Hides both panels and asks adsUnity for a rewarded video. After 2.7 s of scaled time, the
    /// thanks panel is shown whatever the video's result.
    /// </summary>
    public void gledajVideoZaDupliCoins()
    {
        WatchVideo.SetActive(false);
        GameOver.SetActive(false);

        adsUnity.ShowRewardVide0("DupliCoinsDrawLines");
        StartCoroutine(izbaciPanel());
    }

    IEnumerator izbaciPanel()
    {
        yield return new WaitForSeconds(2.7f);
        ThanksForWatching.SetActive(true);
    }

    public void Odgledano()
    {
        // Time is restored first because the paused scale would otherwise stall scaled-time waits
        // such as prikaziScore.
        Time.timeScale = 1;
        
        // PareCuvaj already includes this session's coins, so adding Pare counts them a second
        // time. For example, a total of 20 that includes 6 from this session is kept as 26.
        PareCuvaj = PareCuvaj + Pare;
        PlayerPrefs.SetInt("DrawPare", PareCuvaj);
        PlayerPrefs.Save();

        odgledanoB = true;

        WatchVideo.SetActive(false);
        GameOver.SetActive(false);
        AreYouSure.SetActive(false);
        ThanksForWatching.SetActive(true);

        // The Android Java bridge is skipped when running inside the Unity Editor.
        if (!Application.isEditor)
        {
            using(AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    jo.Call("callFlurry_single", "DoubleCoins_DrawLines");
                }
            }
        }
    }

    public void ZoviReklamu()
    {
        // Asks adsUnity for an interstitial, passing the placement name.
        adsUnity.ShowInterstitial("AdvDrawLines");
    }


    /// <summary>
    /// Restores the time scale and loads scene index 18, the same scene that DriveCanvas reloads.
    /// </summary>
    public void Restart()
    {
        Time.timeScale = 1;
        Application.LoadLevel(18);
        odgledanoB = false;
    }
}
