/*
 * Controls a gift chest that can be tapped. A mouse press on its BoxCollider opens the Gift1
 * popup, moves the character to the pause position and sets Managers.Room.OpenPause. NoPress
 * closes the popup and returns to whichever of the living room or bedroom is active. ShowVideo1
 * first requests a rewarded video, then does the same. Start leaves the collider enabled and the
 * popup hidden.
 */
using UnityEngine;
using System.Collections;

public class Gift12 : MonoBehaviour
{
    public GameObject Gift1;
    public BoxCollider Kocka;
    private void Start()
    {
        Kocka.enabled = true;
        Gift1.SetActive(false);
    }
    public void OnMouseDown()
    {
        Otvori();
    }
    public void Otvori()
    {
        // The chest is not tapped again while its popup is open; NoPress and ShowVideo1 turn it back on.
        Kocka.enabled = false;
        Gift1.SetActive(true);
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        Managers.Room.OpenPause = true;
    }
    /// <summary>
    /// If neither the living room nor the bedroom is active, the popup stays open and OpenPause
    /// stays true, even though the collider is enabled again.
    /// </summary>
    public void NoPress()
    {
        Kocka.enabled = true;
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Gift1.SetActive(false);
            Managers.Room.OpenPause = false;
            Managers.Room.goToLivingRoom();
            StartCoroutine("WaithCollider");

        }
        else if(Managers.Room.BedRoom.activeInHierarchy)
        {
            Gift1.SetActive(false);
            Managers.Room.OpenPause = false;
            Managers.Room.goToBedRoom();
            StartCoroutine("WaithCollider");
        }
    }
    public void ShowVideo1()
    {
        Kocka.enabled = true;
        // The video is requested with the placement string "MainScena", before the popup is
        // hidden.
        adsUnity.ShowRewardVide0("MainScena");
        Gift1.SetActive(false);
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Kocka.enabled = true;
            Managers.Room.Character.SetActive(true);
            Managers.Room.OpenPause = false;
            Managers.Room.goToLivingRoom();
        }
        if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Kocka.enabled = true;
            Managers.Room.Character.SetActive(true);
            Managers.Room.OpenPause = false;
            Managers.Room.LoadLastRoom();
            // In the bedroom, LoadLastRoom runs and then the character is placed at a fixed local
            // position.
            Managers.Room.Character.transform.localPosition = new Vector3(-2.45f, -1.12f, -52.13f);
        }
        StartCoroutine("WaithCollider");
    }
    /// <summary>
    /// Enables the collider once more, 0.1 seconds after the calling method.
    /// </summary>
    IEnumerator WaithCollider()
    {
        yield return new WaitForSeconds(0.1f);
        Kocka.enabled = true;
    }

}
