/*
 * Switches the clock game's screens (level menu, gameplay, win, game over) by toggling UI objects
 * and the LevelControl object, and keeps coin totals. ShowGamePlay derives ukupanSkor, the total
 * saved under ukupnoCoinsClocks, and CoinsNumber, this run's coins, from the score. ShowGameOver
 * saves that total and the high score. Escape closes game over or the thanks panel, or leaves to
 * scene 9 when no video prompt is open. Odgledano saves the total with the run's coins added
 * again.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.Audio;



/// <summary>
/// Inspector-grouped references to the menu, HUD and game-over widgets.
/// </summary>
[System.Serializable]
public class UiDataBase
{
    public Button LevelMenu;
    public GameObject Gameover;
    public GameObject TitGameHome;
    public Text TimeGame, Score;
    public Sprite Sound, UnSound;  
    public Button imaRestart1, imaNext;
    public Text ScoreOver, StarOver, BestOver;
}
public class UiControl : MonoBehaviour 
{
    public SpriteRenderer backGround;
	public UiDataBase uiData;
	public LevelControl control;
    public GameManagerData gameData;
    public TipData tipData;
    public ParticleSystem particleWin;
    public SoundManager1 soungMana;
    /// <summary>
    /// This run's coins, equal to the score when gameplay was last shown. It is cleared on enable
    /// and by ResetButton.
    /// </summary>
    public static int CoinsNumber;
    public Animator addStar;
    public Text CoinsText;
    public AudioMixer mixer;
    public GameObject Muzika;
    /// <summary>
    /// Running coin total. Start reloads it from PlayerPrefs, as does a run that starts at score 0.
    /// </summary>
    int ukupanSkor;
 

    public GameObject WatchVideo;
    public GameObject AreYouSure;
    public GameObject ThanksForWatching;



    void Awake()
    {
        Screen.orientation = ScreenOrientation.LandscapeLeft;
        // Play opens on the highest unlocked level.
        gameData.currenLevel = gameData.levelUnlock;
        // Without a saved key, highScore keeps its value in the data asset.
        if (PlayerPrefs.HasKey(control.highScorePrefab))
        {
            gameData.highScore = PlayerPrefs.GetInt(control.highScorePrefab);
        }
    }
    void OnEnable()
    {
        CoinsNumber = 0; 
    }
    void Start()
    {
        mixer.SetFloat("MasterVolume", -3.9f);
        Muzika.SetActive(true);
        uiData.LevelMenu.transform.GetChild(0).GetComponent<Image>().color = backGround.color;
        ukupanSkor = PlayerPrefs.GetInt("ukupnoCoinsClocks");

    }

    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (uiData.Gameover.activeInHierarchy)
            {
                ResetButton();
                ZoviReklamu();
                Debug.Log("Iskljucen GameOver");
            }
            else if (ThanksForWatching.activeInHierarchy)
            {
                ThanksForWatching.SetActive(false);
                ResetButton();
            }
            else if (!WatchVideo.activeInHierarchy && !AreYouSure.activeInHierarchy)
            {
                Application.LoadLevel(9);
                Debug.Log("Backtomainmenu");
            }
            // This runs on every Escape press, even when no branch above matched.
            PlayerPrefs.SetInt("ukupnoCoinsClocks", ukupanSkor);
        }
    }
    public void gledajVideoZaDupliCoins()
    {
        WatchVideo.SetActive(false);
        AreYouSure.SetActive(false);
        ShowGameOver(false);
        adsUnity.ShowRewardVide0("DupliCoinsClocks");
        // The thanks panel appears after 2.7 seconds, independent of the video call.
        StartCoroutine(izbaciPanel());
    }


    IEnumerator izbaciPanel()
    {
        yield return new WaitForSeconds(2.7f);
        ThanksForWatching.SetActive(true);
    }

    public void Odgledano()
    {
        Time.timeScale = 1;
        // ukupanSkor already includes this run's coins, so they count twice. For example, 100
        // saved before a 7-coin run saves 114.
        PlayerPrefs.SetInt("ukupnoCoinsClocks", ukupanSkor + CoinsNumber);
        WatchVideo.SetActive(false);
        AreYouSure.SetActive(false);
        ShowGameOver(false);
        ThanksForWatching.SetActive(true);
        if (!Application.isEditor)
        {
            // Outside the editor, this passes an event name to a method on the current Android
            // activity.
            using (AndroidJavaClass unityClass = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject activity = unityClass.GetStatic<AndroidJavaObject>
                    ("currentActivity"))
                {
                    activity.Call("callFlurry_single", "DoubleCoins_Clocks");
                }
            }
        }
    }

   
    void AddStarWin()
    {
		addStar.transform.GetComponentInChildren<Text>().text="+"+control.star.ToString();

    }
    void ShowGamePlay(bool show)
    {

		uiData.TimeGame.gameObject.SetActive(show);
		uiData.Score.gameObject.SetActive(show);
		control.gameObject.SetActive (show);
        // Entering gameplay recomputes round coins from the current score, so the next level after
        // a win keeps the running score; a level picked from the menu starts at 0 (LevelUi).
        // A run from 0 starts on the saved total; a run that goes on (a win, a restart with stars
        // after game over saved its coins) keeps the total it began with, less the coins counted.
        if (show)
        {
            uiData.Score.text = control.score.ToString();
            // For example, with 50 saved, score 0 gives 50. Then score 3 gives 50 - 0 + 3 = 53
            // with CoinsNumber 3, and score 5 gives 53 - 3 + 5 = 55.
            ukupanSkor = (control.score == 0 ? PlayerPrefs.GetInt("ukupnoCoinsClocks") : ukupanSkor - CoinsNumber) + control.score;
            CoinsNumber = control.score;
        }
    }
    void ShowHome(bool show)
    {
		uiData.LevelMenu.gameObject.SetActive(show);
		if(show)
		control.gameObject.SetActive(false); 
    }
    void ShowWin(bool show)
    {
		uiData.TimeGame.gameObject.SetActive(show); 
    }

    void ShowGameOver(bool show)
    {

        // With rewarded video available and coins earned, the double-coins offer shows instead of
        // the game-over panel; hiding (show false) only hides the panel.
        if (adsUnity.IMA_rewardVideo && show)
        {
            if (CoinsNumber > 0)
            {
                WatchVideo.SetActive(true);
            }
            else
            {
                uiData.Gameover.SetActive(show);
            }
        }
        else
        {
            uiData.Gameover.SetActive(show);
        }

        if (show == true)
        {
            // Only a strictly higher score is stored. A tie keeps the old best.
            if (control.score > gameData.highScore)
            {
                gameData.highScore = control.score;
                PlayerPrefs.SetInt(control.highScorePrefab, gameData.highScore);
            }
            else
            {
                uiData.imaRestart1.gameObject.transform.GetChild(0).GetComponent<Image>().color=backGround.color;
            }
            trenutniScore();
            BestOverNumber();
            CoinNumber();
            Muzika.SetActive(false);
            soungMana.PlayAudio(soungMana.gameData.gameoverClup); 
            // The total is written each time game over is shown.
            PlayerPrefs.SetInt("ukupnoCoinsClocks", ukupanSkor);
        }
    }
    public void trenutniScore()
    {
        uiData.ScoreOver.text = TextManager.GetText("SCORE") + ":" + uiData.Score.text;
    }
    public void CoinNumber()
    {
        CoinsText.text = TextManager.GetText("COINS") + ":" + CoinsNumber.ToString();
    }
    public void BestOverNumber()
    {
        uiData.BestOver.text = TextManager.GetText("BEST SCORE") + ":" + gameData.highScore.ToString();
    }
    public void ZoviReklamu()
    {
        adsUnity.ShowInterstitial("AdvClocks");
    }
    void ShowSuvival(bool show)
    {
        uiData.TimeGame.gameObject.SetActive(show);
        uiData.Score.gameObject.SetActive(show);
        control.gameObject.SetActive(show);
        if (show == true)
            control.SuvivalGame();
    }
    public void ResetStarButton()
    {
        // Spends restartStar stars and doubles the next price (5, then 10, then 20). ResetButton
        // sets it back to 5.
        gameData.star -= control.restartStar;
        control.restartStar *= 2;
        ReStartGame();
        control.RestartScene();

    }
    public void ReStartGame()
    {
        Muzika.SetActive(true);
        ShowGameOver(false);
		ShowGamePlay(true);
        particleWin.Stop();
    }
    public void ResetButton()
    {
        // Full reset to level 1 with score, coins and star price cleared, then reloads the level.
        CoinsNumber = 0;
        Muzika.SetActive(true);
        control.score = 0;
        control.Level = 1;
        gameData.currenLevel = 1;
        control.restartStar = 5;
        ReStartGame();
        control.LoadScene();

    }
    public void NextButton()
    {
        ShowWin(false);
        ShowGamePlay(true);
        control.LoadScene();
        particleWin.Stop();
    }
	public void WinGame()
	{
		control.gameObject.SetActive (false);
        AddStarWin();
		addStar.SetTrigger("setstar");
        soungMana.PlayAudio(soungMana.gameData.winClip); 
        particleWin.Stop();particleWin.Play();
        // The level advances before LoadGamePlay runs one second later, so the next level starts
        // with the score kept.
        gameData.currenLevel++;
        // Invoke finds the method by name, so this string must match LoadGamePlay.
        Invoke("LoadGamePlay", 1);
	}
	public void GameOver()
	{
        ShowGamePlay(false);
        ShowGameOver(true);
        
	}
	public void LoadGamePlay()
	{
		ShowGamePlay(true);
		control.LoadScene();
	}

	public void LoaHome()
	{
		ShowGameOver(false);
        ShowSuvival(false);
		ShowHome(true);
        uiData.LevelMenu.transform.GetChild(0).GetComponent<Image>().color = backGround.color;
	}

	/// <summary>
	/// Resumes the same round without reloading. It reshows the HUD and control, re-enables the
	/// current clock and restarts control's UpdateTime coroutine.
	/// </summary>
	public void RestartSave()
	{
        ShowGameOver(false);
		uiData.Score.gameObject.SetActive(true);
		uiData.TimeGame.gameObject.SetActive(true);
		control.gameObject.SetActive(true);
		control.point.currenClock.gameObject.SetActive (true);
		StartCoroutine(control.UpdateTime());
	}
    public void ButtonLevel()
    {
        Muzika.SetActive(true);
        ShowHome(false);
        ShowGamePlay(false);
        ShowWin(false);
        ShowGameOver(false);
        // A menu start always begins at level 1.
        gameData.currenLevel = 1;
        LoadGamePlay();
    }
    public void BacokToMeni()
    {
        Application.LoadLevel(9);
    }
}
