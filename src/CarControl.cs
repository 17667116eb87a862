/*
 * Runs a lane-dodging car run. The player car slides each frame toward the entry of Pozicija
 * chosen by PozMain, and Levo and Desno step that index within the list's bounds with a turn
 * sound. Traffic, coins and diamonds appear at one of three spawn points, first in Start and then
 * each time Create is called. Touching traffic starts the GameOver coroutine, which zeroes the
 * speeds shared through static fields, plays an explosion and shows the panel three seconds later.
 * Coins are counted per run in CoinBroji and in the static dodajNovac total, which is saved to
 * PlayerPrefs when this component is destroyed.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarControl : MonoBehaviour {
    public Sprite Trans;
    public GameObject Eksplodiren;
    int Ekslplozijabroj;
    /// <summary>
    /// Explosion prefabs. GameOver picks index 0 to 3, so at least four entries are needed.
    /// </summary>
    public List<GameObject> Eskplozija = new List<GameObject>();

    public static int plusjedan;

    public GameObject MainCar;

    /// <summary>
    /// Lane targets for the player car. PozMain indexes this list, and Desno's upper bound follows
    /// its count.
    /// </summary>
    public List<Vector2> Pozicija = new List<Vector2>(); 

    public float Speed;

    /// <summary>
    /// Shared speed read by Kretnja, which moves objects toward y = -3 at this rate. Start sets it
    /// to 3 and GameOver sets it to 0, which freezes them.
    /// </summary>
    public static float SpeedPr;
    
    public Animator kola;

    public GameObject Crveno;
    public GameObject Plavo;

    public GameObject GameOverPanel;

    public int PozMain;
    int PozProtivnik;
    int Protivnik;
    /// <summary>
    /// Spawn prefabs. Create can pick index 5 and Start picks 0 to 3, so six entries are needed.
    /// </summary>
    public List<GameObject> Protivnici = new List<GameObject>(); 
    /// <summary>
    /// Spawn points. Only indices 0 to 2 are drawn.
    /// </summary>
    public List<Vector2> ProtivniciPozicija = new List<Vector2>();

    public UnityEngine.UI.Text Coin;
    public static int CoinBroji;
    /// <summary>
    /// Coin total across runs, loaded from and saved to the PlayerPrefs key dodajNovac. CoinBroji
    /// counts only this run.
    /// </summary>
    public static int dodajNovac;

    public GameObject Dim; 

    public UnityEngine.Audio.AudioMixer mixer;
   
    public AudioClip skretanje;

    int gameOverBrojac;

    void Start()
    {

        mixer.SetFloat("MasterVolume", -3.9f);
        Dim.GetComponent<ParticleSystem>().enableEmission = true;
        dodajNovac = PlayerPrefs.GetInt("dodajNovac", 0);
        CoinBroji = 0;
        Eksplodiren.SetActive(false);
        GameOverPanel.SetActive(false);

        plusjedan = 0;
        SpeedPr = 3;
        PozMain = Random.Range(0, 3);
        PozProtivnik = Random.Range(0, 3);
        Protivnik = Random.Range(0, 4);
        // First spawn. Later spawns come from Create.
        Instantiate(Protivnici[Protivnik], (Vector3)ProtivniciPozicija[PozProtivnik], Quaternion.Euler(new Vector3(0, 0, 0)));
        MainCar.transform.position = Pozicija[PozMain];
    }
    public void OnTriggerEnter2D(Collider2D other)
    {
        // The car hitting traffic ends the run; a coin or a diamond it picks up is counted and saved.
        if (other.gameObject.tag == "protivnik") StartCoroutine(GameOver());
        // A coin raises both counters, but only dodajNovac is persisted, in OnDestroy.
        if (other.gameObject.tag == "novac") { CoinBroji++; dodajNovac++; Destroy(other.gameObject); }
        // Diamonds are written at once with a read-add-write on DiamantMini.
        if (other.gameObject.tag == "diamant") { PlayerPrefs.SetInt("DiamantMini", PlayerPrefs.GetInt("DiamantMini", 0) + 1); Destroy(other.gameObject); }
    }
    public void OnDestroy()
    {
        // Saving on destroy keeps the run's coins when any of the LoadLevel calls below unloads
        // this scene.
        PlayerPrefs.SetInt("dodajNovac", dodajNovac);
    }
    void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // Escape on the game-over panel restarts after an interstitial. Otherwise it resets
            // the time scale and goes to scene 9.
            if (GameOverPanel.activeInHierarchy)
            {
                GameOverPanel.SetActive(false);
                ZoviReklamu();
                Restart();
            }
            else
            {
                Time.timeScale = 1;
                Application.LoadLevel(9);   
            }
        }
        float step = Speed * Time.deltaTime;
        // MoveTowards never overshoots the lane target. For example, Speed 10 at 60 fps moves
        // about 0.17 units a frame.
        MainCar.transform.position = Vector3.MoveTowards(MainCar.transform.position, Pozicija[PozMain], step);
        Coin.text = CoinBroji.ToString();
        // Smoke follows the object named car, 0.1 to its right, at a fixed height.
        Dim.transform.position = new Vector2(GameObject.Find("car").transform.position.x + 0.1f, -2.08f);
    }

  
    int BrojBiraj;
    public void Levo()
    {
        // At lane 0 nothing happens and no sound plays.
        if (PozMain > 0)
        {
            PozMain -= 1;


            // A random pitch between 0.78 and 1.35 varies each turn sound.
            float pitch = UnityEngine.Random.Range(0.78f, 1.35f);
            GetComponent<AudioSource>().pitch = pitch;
            GetComponent<AudioSource>().PlayOneShot(skretanje);
        }
    }
    public void Desno()
    {
        if (PozMain < Pozicija.Count-1)
        {
            PozMain += 1;

            float pitch = UnityEngine.Random.Range(0.78f, 1.35f);
            GetComponent<AudioSource>().pitch = pitch;
            GetComponent<AudioSource>().PlayOneShot(skretanje);
        }
    }
	public void Create()
	{
        Debug.Log("Stvaraj");
		PozProtivnik = Random.Range(0, 3);
		// Index 5 is drawn with 1/6 chance and kept only 1 time in 3, otherwise redrawn among 0 to
		// 4. So index 5 appears with 1/18 chance and each of 0 to 4 with 17/90.
		Protivnik = Random.Range (0, 6);
        if(Protivnik == 5)
        {
            BrojBiraj = Random.Range(0, 3);
            if (BrojBiraj == 1)
            {
                Protivnik = 5;
            }
            else
            {
                Protivnik = Random.Range(0, 5);
            }

        }
		Instantiate(Protivnici[Protivnik], (Vector3)ProtivniciPozicija[PozProtivnik], Quaternion.Euler (new Vector3(0,0,0)));
	}

    IEnumerator GameOver()
    {
        // Smoke, music, car animation and the shared speeds all stop before the first wait, so the
        // road and traffic freeze at once.
        Dim.GetComponent<ParticleSystem>().enableEmission = false;
             
        GameObject.Find("audio").SendMessage("Stop");
        GameObject.Find("audio").SendMessage("Boom1");

        kola.enabled = false;
        Crveno.SetActive(false);
        Plavo.SetActive(false);
        SpeedPr = 0;
        MainCar.GetComponent<SpriteRenderer>().sprite = Trans;
        // Stops the road texture scroll that PutSkripta drives.
        PutSkripta.Speed = 0f;
        Eksplodiren.SetActive(true);
        yield return new WaitForSeconds(1f);
        Ekslplozijabroj = Random.Range(0, 4);
        GameObject bum = Instantiate(Eskplozija[Ekslplozijabroj], MainCar.transform.position, Quaternion.Euler(new Vector3(0, 0, 0)));
        // Parenting the explosion to the car keeps it on the car until it is hidden when the panel
        // appears.
        bum.transform.parent = MainCar.transform;
        yield return new WaitForSeconds(2f);
        GameOverPanel.SetActive(true);
        bum.SetActive(false);
    }

    public void ZoviReklamu()
    {
        adsUnity.ShowInterstitial("AdvCars");
    }
    

	public void Restart()
	{
        Time.timeScale = 1;
        Dim.GetComponent<ParticleSystem>().enableEmission = true;
        // Reloads the car game scene, 8, after restoring the time scale.
        Application.LoadLevel(8);
	}
    public void BackToMeni()
    {
        Time.timeScale = 1;
        
        Application.LoadLevel(9);
    }
    public void Exit()
    {
        Time.timeScale = 1;
        
        Application.LoadLevel(9);
    }
}
