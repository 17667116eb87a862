/*
 * Opens and closes a gift panel over the rooms. Otvori mutes the master mixer to -80. Unless an
 * interstitial is showing, it then shows Gift1, disables the Kocka collider, moves the character
 * to the pause position, sets OpenPause and holds MikControl.udarac for 5 s. NoPress restores the
 * volume and returns to whichever of the living room or bedroom is active. ShowVideo1 requests a
 * reward video and then does the same for the active room.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Gift : MonoBehaviour
{
    public GameObject Gift1;
    public BoxCollider Kocka;
    Vector2 CurrentPosition;
    Vector3 mainCam;
    public GameObject CameraMrda;

    void Start()
    {
        Kocka.enabled = true;
        Gift1.SetActive(false);
    }

    public void Otvori(string ime)
    {
        // The mute happens before the interstitial check, so it applies even when the panel does
        // not open.
        Managers.Room.mixer.SetFloat("MasterVolume", -80);

        if (!Managers.Room.InterStitial.activeInHierarchy)
        {
            StartCoroutine("Stop");
            Managers.Player.anim.Play("Settings");
            
            
            Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
            Managers.Room.GlobalAudioSource.Play();
            Kocka.enabled = false;
            Gift1.SetActive(true);

            Managers.Room.Character.transform.position = Managers.Room.PausePosition;

            Managers.Room.OpenPause = true;
        }
    }



    public void NoPress()
    {
        // The collider is enabled at once, and again 0.1 s later by WaithCollider in each room
        // branch.
        Kocka.enabled = true;

        Managers.Room.mixer.SetFloat("MasterVolume", -3.6f);
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            if (MicControlC.IsSound == true)
            {

            }

            
            Gift1.SetActive(false);
            Managers.Room.OpenPause = false;
            Managers.Room.goToLivingRoom();

            StartCoroutine("WaithCollider");
        }
        else if (Managers.Room.BedRoom.activeInHierarchy)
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
        adsUnity.ShowRewardVide0("MainScena");
        Gift1.SetActive(false);
       
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.mixer.SetFloat("MasterVolume", -3.2f);
            Kocka.enabled = true;
            Managers.Room.Character.SetActive(true);
            Managers.Room.OpenPause = false;
            Managers.Room.goToLivingRoom();
           
        }

      


        // This is a separate check, not an else-if, so it is tested again after the living-room
        // branch has run goToLivingRoom.
        if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Managers.Room.mixer.SetFloat("MasterVolume", -3.2f);
            Kocka.enabled = true;
            Managers.Room.Character.SetActive(true);
            Managers.Room.OpenPause = false;
            Managers.Room.LoadLastRoom();
            // The bedroom return reloads the last room and puts the character at a fixed local
            // position.
            Managers.Room.Character.transform.localPosition = new Vector3(-2.45f, -1.12f, -52.13f);
        }
    }

    IEnumerator WaithCollider()
    {
        yield return new WaitForSeconds(.1f);
        Kocka.enabled = true;
    }

    private IEnumerator Stop()
    {
        MikControl.udarac = true;
        // Overlapping runs clear the flag when their own 5 s end.
        yield return new WaitForSeconds(5f);
        MikControl.udarac = false;

    }

}
