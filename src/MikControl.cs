/*
 * Drives the character's animator for room actions through coroutines that callers start with
 * StartCoroutine. Each action sets Ui.OpenPanel true and sets one Animator bool. It may toggle
 * room objects on Managers.Room, then waits one or five seconds. Play, kupa, goOut, GoToBedRoom
 * and GoToSleep set Ui.OpenPanel back to false at the end, while EatS, Kevc, Kevc2 and Zuba leave
 * it true. Static flags such as udarac are shared with other scripts.
 */
using UnityEngine;
using System.Collections;

public class MikControl : MonoBehaviour
{
    public static bool screenPressed = false;
    public Vector3 lastPosition;
    public Vector3 lastDirection;
    private Vector3 movement;
    private float moveSpeed = 4;
    private Vector3 tempMoveDirection;
    public bool ServerKonekt = false;
    /// <summary>
    /// touchFoot sets this flag true when a kick plays, and its Stop coroutine clears it five
    /// seconds later.
    /// </summary>
    public static bool udarac;
    public static bool settingsOpen;

    public static bool soba = false;

    public GameObject BoiePalica, CetkaZaZube, Sapun, Lifanifu, Kornjaca, Servece;

    public Animator anim;
    void Start()
    {
        // Replaces any Animator assigned in the Inspector with the one on this GameObject. Every
        // coroutine below calls anim, so they must not run before Start.
        anim = GetComponent<Animator>();

    }
    void Update()
    {

    }
    public void Servis()
    {
        // Servis expects BoiePalica, Sapun and Lifanifu components on this same GameObject. If any
        // is missing, GetComponent returns null and setting enabled throws.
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
        Managers.Player.play.IncPlayValue();
        Managers.Room.BedRoom.SetActive(false);
        Ui.Loader(true);
        yield return new WaitForSeconds(5);
        Ui.Loader(false);
        Ui.OpenPanel = false;
    }

    public IEnumerator EatS()
    {
        // Nothing here sets Ui.OpenPanel back to false, so it stays true after EatS ends.
        Ui.OpenPanel = true;
        anim.SetBool("Kvrc", true);
        // Each start marks the Hranjenje component as eating and takes one from KolkoHrane.
        // Starting EatS twice takes two.
        gameObject.GetComponent<Hranjenje>().isEating = true;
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
        // The room switch happens before the wait, so LivingRoom is already shown during the five
        // seconds.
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
        // Unlike goOut, the room change here waits until after the five-second delay, and
        // Ui.OpenPanel is cleared only after GoToMainsceneToBedroom returns.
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
        // BedRoomHotSpot is enabled one second after LivingRoom was hidden, and only then is
        // Ui.OpenPanel cleared.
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
