/*
 * Runs a drag-to-draw puzzle in three colours, P, C and Z. KockaEnter records which ball was
 * pressed and how the mouse moves. When its object's trigger meets a "Levo" or "Dole" marker, it
 * places an arrow of that colour under "Strelice". Meeting the colour's other ball finishes that
 * colour, and meeting "GornjiDestroy" or "DodnjiDestroy" has "FindAndDestroy" clear it.
 * KockaSkripta drags "Kocka" with the pointer and, on release, clears unfinished colours unless
 * one was just completed. It then sends "CompletedOpen" once all three colours are done and six or
 * more arrows exist. The two classes share state only through KockaEnter's static fields.
 */
using UnityEngine;

public class KockaEnter : MonoBehaviour
{
    public GameObject StrelicaPlava;
    public GameObject StrelicaZelena;
    public GameObject StrelicaCrvena;
    /// <summary>
    /// True from pressing a ball until release or a destroy trigger; arrows are placed only while
    /// it is set.
    /// </summary>
    public static bool StartDrawing = false;
    /// <summary>
    /// Set when a colour is completed during the current drag; KockaSkripta reads it on release to
    /// decide whether to clear unfinished colours, then resets it.
    /// </summary>
    public static bool CompleteDrawing = false;
    /// <summary>
    /// At most one of the three Clicked flags is true at a time, marking the colour currently being
    /// drawn.
    /// </summary>
    public static bool LopticaPClicked = false;
    public static bool LopticaCClicked = false;
    public static bool LopticaZClicked = false;
    /// <summary>
    /// These stay true once a colour is finished, until Start runs again; PlavoPolje, CrvenoPolje
    /// and ZelenoPolje watch them to reveal their children.
    /// </summary>
    public static bool Zavrseno = false;
    public static bool ZavrsenoZ = false;
    public static bool ZavrsenoC = false;
    /// <summary>
    /// Name of the ball the current stroke of that colour started from, so the colour's other ball
    /// can be told apart from it.
    /// </summary>
    public static string KojaLoptica;
    public static string KojaLopticaC;
    public static string KojaLopticaZ;
    /// <summary>
    /// Mouse axis values from the latest held frame; their sign picks the orientation of each
    /// placed arrow.
    /// </summary>
    public static float LevoDesno;
    public static float GoreDole;
    public AudioSource Strelica;
    private float NaGore;
    private float Rotacija;
    
	// Use this for initialization
	public void Start ()
    {
        KojaLoptica = null;
        KojaLopticaC = null;
        KojaLopticaZ = null;
        Zavrseno = false;
        ZavrsenoC = false;
        ZavrsenoZ = false;
        LopticaPClicked = false;
        LopticaCClicked = false;
        LopticaZClicked = false;
        StartDrawing = false;
        CompleteDrawing = false;

    }
	
	// Update is called once per frame
    void Update()
    {
        if (Input.GetMouseButtonDown(0))
        {
            // Converts the pointer to world space, where the z of 10 is the depth from the camera,
            // and casts with a zero direction, which acts as a point test against 2D colliders.
            RaycastHit2D hit = Physics2D.Raycast((Vector2)Camera.main.ScreenToWorldPoint(new Vector3 (Input.mousePosition.x, Input.mousePosition.y, 10.0f)),
                                                 Vector2.zero, Mathf.Infinity);
            if (hit.collider != null)
            {
                // Names are compared as instantiated, with the "(Clone)" suffix; pressing any
                // other collider leaves every flag as it was.
                if (hit.collider.gameObject.name == "LopticaP(Clone)")
                {
                    LopticaPClicked = true;
                    LopticaCClicked = false;
                    LopticaZClicked = false;
                   StartDrawing = true;
                   KojaLoptica = hit.collider.gameObject.name.ToString();
       
                }
                
                 // Each colour has two ball names that set the same flags and store whichever was
                 // pressed; since the names differ, at most one branch runs per press.
                 if (hit.collider.gameObject.name == "LopticaPZ(Clone)")
                 {
                   LopticaPClicked = true;
                   LopticaCClicked = false;
                   LopticaZClicked = false;
                   StartDrawing = true;
                   KojaLoptica = hit.collider.gameObject.name.ToString();
                 }
                else if (hit.collider.gameObject.name == "LopticaC(Clone)")
                {
                    LopticaPClicked = false;
                    LopticaCClicked = true;
                    LopticaZClicked = false;
                    StartDrawing = true;
                    KojaLopticaC = hit.collider.gameObject.name.ToString();

                }

                else if (hit.collider.gameObject.name == "LopticaCZ(Clone)")
                {
                    LopticaPClicked = false;
                    LopticaCClicked = true;
                    LopticaZClicked = false;
                    StartDrawing = true;
                    KojaLopticaC = hit.collider.gameObject.name.ToString();
                }
                

                 else if (hit.collider.gameObject.name == "LopticaZ(Clone)")
                 {
                    LopticaPClicked = false;
                    LopticaCClicked = false;
                    LopticaZClicked = true;
                   StartDrawing = true;
                   KojaLopticaZ = hit.collider.gameObject.name.ToString();

                 }
                 else if (hit.collider.gameObject.name == "LopticaZZ(Clone)")
                {
                   LopticaPClicked = false;
                   LopticaCClicked = false;
                   LopticaZClicked = true;
                   StartDrawing = true;
                   KojaLopticaZ = hit.collider.gameObject.name.ToString();
                   
                }
            }
        }
        else if (Input.GetMouseButton(0))
        {
            // Updated only on frames after the press while the button is held; Input.GetAxis gives
            // that frame's mouse movement, so a still mouse reads 0.
            LevoDesno = Input.GetAxis("Mouse X");
            GoreDole = Input.GetAxis("Mouse Y");
        }
    }
        
     public void OnTriggerEnter2D(Collider2D other)
     {
        // Touching either destroy trigger cancels the current stroke: "FindAndDestroy" clears that
        // colour's arrows and all drawing flags drop.
        if (other.gameObject.name == "GornjiDestroy" || other.gameObject.name == "DodnjiDestroy")
        {
            Debug.Log(LopticaCClicked + "asdasd");
            // C is tested first and its branch clears every Clicked flag, so the P and Z tests
            // that follow are false and only one clear message is sent per contact.
            if(LopticaCClicked)
            {
                Debug.Log("Crvena");
                GameObject.Find("FindAndDestroy").SendMessage("UnistiCrvene");
                StartDrawing = false;
                LopticaPClicked = false;
                LopticaCClicked = false;
                LopticaZClicked = false;
            }

            if (LopticaPClicked) 
            {
                Debug.Log("plava");
                GameObject.Find("FindAndDestroy").SendMessage("UnistiPlave");
                Debug.Log("Plava");
                StartDrawing = false;
                LopticaPClicked = false;
                LopticaCClicked = false;
                LopticaZClicked = false;
            }
            if (LopticaZClicked)
            {
                Debug.Log("Zelena");
                GameObject.Find("FindAndDestroy").SendMessage("UnistiZelene");
                Debug.Log("Zelena");
                StartDrawing = false;
                LopticaPClicked = false;
                LopticaCClicked = false;
                LopticaZClicked = false;
            }
            
            
        }

        // Reaching the other ball of the colour being drawn finishes that colour.
        if (LopticaPClicked && other.gameObject.name.StartsWith("LopticaP") && other.gameObject.name != KojaLoptica) { Zavrseno = true; CompleteDrawing = true; }
        // Matching is by prefix, so a stroke from "LopticaC(Clone)" finishes at "LopticaCZ(Clone)"
        // and the reverse, while touching the starting ball again does nothing.
        if (LopticaCClicked && other.gameObject.name.StartsWith("LopticaC") && other.gameObject.name != KojaLopticaC) { ZavrsenoC = true; CompleteDrawing = true; }
        if (LopticaZClicked && other.gameObject.name.StartsWith("LopticaZ") && other.gameObject.name != KojaLopticaZ) { ZavrsenoZ = true; CompleteDrawing = true; }

        if(StartDrawing == true)
        {
            
           
            // A finished colour gets no more arrows, even if its stroke continues.
            if (LopticaPClicked == true && Zavrseno == false)
            {
                // Crossing a "Levo" marker places an arrow 0.155 to the left of it, turned 180°
                // when the last horizontal mouse value was positive, and 0° otherwise, including a
                // value of exactly 0.
                if (other.gameObject.name == "Levo")
                {
                    if (LevoDesno > 0)
                    {
                        Debug.Log("PlavoRadi");
                        GameObject Strelice1 = Instantiate(StrelicaPlava, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 180)));
                        // Arrows are parented under "Strelice" because KockaSkripta counts that
                        // object's children to decide whether the puzzle may end.
                        Strelice1.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                    else
                    {
                        Debug.Log("PlavoRadi");
                        GameObject Strelice1 = Instantiate(StrelicaPlava, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
                        Strelice1.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                }
                // Crossing a "Dole" marker places the arrow 0.13 below it, turned −90° when the
                // last vertical value was positive and 90° otherwise; NaGore and Rotacija only
                // carry these values into Instantiate.
                if (other.gameObject.name == "Dole")
                {
                    Debug.Log("PlavoRadiDole");
               
                    if (GoreDole > 0)
                    {
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                        Rotacija = -90;
                    }
                    else
                    {
                        Rotacija = 90;
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                    }
                    Debug.Log("PlavoRadiDole1");
                    GameObject Strelice1 = Instantiate(StrelicaPlava, new Vector3(other.gameObject.transform.position.x, NaGore, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, Rotacija)));
                    Strelice1.transform.parent = GameObject.Find("Strelice").transform; 
                    Strelica.Play();
                }
            }
            // Same placement as for P, using StrelicaCrvena; here the sound plays before the arrow
            // is created.
            if (LopticaCClicked == true && ZavrsenoC == false)
            {
                if (other.gameObject.name == "Levo")
                {
                    if (LevoDesno > 0)
                    {
                        GameObject Strelice = Instantiate(StrelicaCrvena, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 180)));
                        Strelice.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                    else
                    {
                        GameObject Strelice = Instantiate(StrelicaCrvena, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
                        Strelice.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                }
                if (other.gameObject.name == "Dole")
                {
                    if (GoreDole > 0)
                    {
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                        Rotacija = -90;
                    }
                    else
                    {

                        Rotacija = 90;
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                    }
                    Strelica.Play();
                    GameObject Strelice = Instantiate(StrelicaCrvena, new Vector3(other.gameObject.transform.position.x, NaGore, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, Rotacija)));
                    Strelice.transform.parent = GameObject.Find("Strelice").transform;
                }

            }
            // Same placement again for Z, using StrelicaZelena.
            if (LopticaZClicked == true && ZavrsenoZ == false)
            {
                if (other.gameObject.name == "Levo")
                {
                     if (LevoDesno > 0)
                    {
                        GameObject Strelice2 = Instantiate(StrelicaZelena, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 180)));
                        Strelice2.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                    else
                    {
                        GameObject Strelice2 = Instantiate(StrelicaZelena, new Vector3(other.gameObject.transform.position.x - 0.155f, other.gameObject.transform.position.y, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, 0)));
                        Strelice2.transform.parent = GameObject.Find("Strelice").transform;
                        Strelica.Play();
                    }
                }
                if (other.gameObject.name == "Dole")
                {
                    if (GoreDole > 0)
                    {
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                        Rotacija = -90;
                    }
                    else
                    {
                        
                        Rotacija = 90;
                        NaGore = other.gameObject.transform.position.y - 0.13f;
                    }
                    GameObject Strelice2 = Instantiate(StrelicaZelena, new Vector3(other.gameObject.transform.position.x, NaGore, other.gameObject.transform.position.z), Quaternion.Euler(new Vector3(0, 0, Rotacija)));
                    Strelice2.transform.parent = GameObject.Find("Strelice").transform;
                    Strelica.Play();
                }

            }
        }
     }
}
public class KockaSkripta : MonoBehaviour
{
    public GameObject Kocka;
    private Vector3 _screenPoint;
    private Vector3 _offset;
    public GameObject PartikalDrag;
    private GameObject ParikalOpet;
    private float DalJeKraj;
    private bool Kraj;


	// Use this for initialization
	public void Start ()
    {
        // The public Kocka and PartikalDrag fields are overwritten by name lookups here, so both
        // objects must exist in the scene when Start runs.
        Kocka = GameObject.Find("Kocka");
        PartikalDrag = GameObject.Find("PartikalKolajder");
        ParikalOpet = PartikalDrag.transform.GetChild(0).gameObject;

    }
	
    /// <summary>
    /// Moves Kocka onto the pressed object and enables its BoxCollider2D, so Kocka starts colliding
    /// from this spot.
    /// </summary>
    public void OnMouseDown()
    {
       Kocka.SetActive(true);
       Kocka.GetComponent<BoxCollider2D>().enabled = true;
       Kocka.transform.position = transform.position;
       ParikalOpet.SetActive(true);
    }
   
    public void OnMouseDrag()
    {
         // The fixed depth of 5 is the camera distance used to turn the pointer into a world
         // point; Kocka and the particle follow that point every drag frame.
         Vector3 curScreenPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, 5);
         Vector3 curPosition = Camera.main.ScreenToWorldPoint(curScreenPoint) + _offset;   
         Kocka.transform.position = curPosition;
         ParikalOpet.transform.position = curPosition;
    }

    public void OnMouseUp()
    {
        // Turning the collider off first stops Kocka from producing more contacts after release.
        Kocka.GetComponent<BoxCollider2D>().enabled = false;
        ParikalOpet.SetActive(false);
        // If no colour was completed during this drag, every colour not yet finished has its
        // arrows cleared, not only the one being drawn.
        if (!KockaEnter.CompleteDrawing)
        {
            if (KockaEnter.Zavrseno == false)
            {
                GameObject.Find("FindAndDestroy").SendMessage("UnistiPlave");
            }

            if (KockaEnter.ZavrsenoC == false)
            {
                GameObject.Find("FindAndDestroy").SendMessage("UnistiCrvene");

            }
            if (KockaEnter.ZavrsenoZ == false)
            {
                GameObject.Find("FindAndDestroy").SendMessage("UnistiZelene");
            }

        }




        // Both are reset so the next press starts a new stroke; the Clicked flags are left for the
        // next press to overwrite.
        KockaEnter.CompleteDrawing = false;
        KockaEnter.StartDrawing = false;

        // Kraj is set by Racunaj in Update, so it reflects the arrow count as of the latest frame.
        if (KockaEnter.Zavrseno && KockaEnter.ZavrsenoC && KockaEnter.ZavrsenoZ && Kraj)
        {
            GameObject.Find("ManagerDriveLine").SendMessage("CompletedOpen");
        }
    }
    public void Update()
    {
        Racunaj();
    }

    private void Racunaj()
    {
        DalJeKraj = GameObject.Find("Strelice").transform.childCount;
        // Six arrows is the least for the end: with all three colours finished but only 5 arrows
        // under "Strelice", no CompletedOpen is sent.
        if (DalJeKraj >= 6)
        {
            Kraj = true;
        }
        else
        {
            Kraj = false;
        }
    }
}
