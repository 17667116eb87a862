/*
 * Carries the same set of action coroutines as MikControl, but under its own class, so its static
 * screenPressed, udarac and soba are separate fields and it has no settingsOpen. Callers start
 * each coroutine. Each one sets Ui.OpenPanel and an Animator bool, may switch objects on
 * Managers.Room, and waits one or five seconds.
 */
using UnityEngine;
using System.Collections;

public class MikControl12 : MonoBehaviour
{
    public static bool screenPressed = false;
    public Vector3 lastPosition;
    public Vector3 lastDirection;
    private Vector3 movement;
    private float moveSpeed = 4;
    private Vector3 tempMoveDirection;
    public bool ServerKonekt = false;
    /// <summary>
    /// This is a different field from MikControl.udarac, and touchFoot writes only the MikControl
    /// one.
    /// </summary>
    public static bool udarac;

    public static bool soba = false;

    public GameObject BoiePalica, CetkaZaZube, Sapun, Lifanifu, Kornjaca, Servece;

    public Animator anim;
    void Start()
    {
        // Overwrites the Inspector value with this GameObject's Animator. Every coroutine below
        // uses it.
        anim = GetComponent<Animator>();

    }
    void Update()
    {
        

    }
    public void Servis()
    {
        // BoiePalica, Sapun and Lifanifu must all be attached to this GameObject. Otherwise
        // GetComponent returns null and the assignment throws.
        gameObject.GetComponent<BoiePalica>().enabled = false;
        gameObject.GetComponent<Sapun>().enabled = false;
        gameObject.GetComponent<Lifanifu>().enabled = false;
    }

    public void Ugasi()
    {


    }


    public IEnumerator Play()
    {
        Ui.OpenPanel = true;
        anim.SetBool("IgraSeSama", true);
        // Play raises the play value once each time it is started and hides BedRoom before the
        // five-second wait.
        Managers.Player.play.IncPlayValue();
        Managers.Room.BedRoom.SetActive(false);
        Ui.Loader(true);
        yield return new WaitForSeconds(5);
        Ui.Loader(false);
        Ui.OpenPanel = false;
    }

    public IEnumerator EatS()
    {
        // EatS, Kevc, Kevc2 and Zuba end with Ui.OpenPanel still true.
        Ui.OpenPanel = true;
        anim.SetBool("Kvrc", true);
        gameObject.GetComponent<Hranjenje>().isEating = true;
        // Each run subtracts one from KolkoHrane on the Hranjenje component attached here.
        gameObject.GetComponent<Hranjenje>().KolkoHrane -= 1;
        yield return new WaitForSeconds(1);
    }

    public IEnumerator kupa()
    {
        Ui.OpenPanel = true;
        anim.SetBool("U krug", true);
        Ui.Loader(true);
        yield return new WaitForSeconds(5);
        Ui.Loader(false);
        Ui.OpenPanel = false;


    }

    public IEnumerator goOut()
    {
        Ui.OpenPanel = true;

        Ui.Loader(true);
        Managers.Room.BathRoom.SetActive(false);
        Managers.Room.LivingRoom.SetActive(true);
        // LivingRoom is already active when the wait begins. Only Ui.Loader(false) and the flag
        // reset are delayed.
        yield return new WaitForSeconds(5);
        Ui.Loader(false);
        Ui.OpenPanel = false;

    }

    public IEnumerator GoToBedRoom()
    {
        Ui.OpenPanel = true;
        Ui.Loader(true);
        yield return new WaitForSeconds(5);
        Ui.Loader(false);
        // The scene change is triggered only after the five-second wait.
        Managers.Room.GoToMainsceneToBedroom();
        Ui.OpenPanel = false;
    }

    public IEnumerator Kevc()
    {
        Ui.OpenPanel = true;
        anim.SetBool("Pere kevc", true);
        yield return new WaitForSeconds(1);
    }

    public IEnumerator Kevc2()
    {
        Ui.OpenPanel = true;
        anim.SetBool("Setaj kevc", true);
        yield return new WaitForSeconds(1);
    }

    public IEnumerator GoToSleep()
    {
        Ui.OpenPanel = true;
        anim.SetBool("Vozel", true);
        Managers.Room.LivingRoom.SetActive(false);
        yield return new WaitForSeconds(1);
        // The hotspot appears one second after LivingRoom was hidden.
        Managers.Room.BedRoomHotSpot.SetActive(true);
        Ui.OpenPanel = false;
    }

    public IEnumerator Zuba()
    {
        Ui.OpenPanel = true;
        anim.SetBool("Iguza", true);
        Managers.Room.BedRoom.SetActive(false);
        yield return new WaitForSeconds(1);
    }
}
