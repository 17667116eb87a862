/*
 * Runs the wardrobe screen as one of the game's managers. Startup caches the eye item list and
 * marks the manager started, WardrobeMode swaps the wardrobe canvas with the normal room UI, and
 * CicleEyes steps through eye textures. Leaving the mode, and VracajNormalno, ask each
 * "wardrobe-container" object's InstantiateItems to instantiate and save its selection. JebiSe
 * plays the wardrobe click animation and opens the mode a second later through Waith1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using LitJson;

public class WardrobeMenager : MonoBehaviour, IGameManager
{
    public GameObject WardrobeCanvas;
    public GameObject ExitWardrobeMode;
    public GameObject PlayerUI;
    public GameObject EnterArrangementMode;
    public GameObject EnterWardrobeMode;
    public GameObject MiniGames;
    public GameObject Guitar;
    public GameObject ArrangementPanel;
    public GameObject Napitci;

    public Animator WarderobeAnim;

    public Material leftEye;
    public Material rightEye;

    public bool isActiveWarderobe = false;

    private List<Item> _eyesList;
    private int _eyesCNT;
    private int _eyesCNTMax;


    public ManagerStatus status { get; private set; }

    public void Startup()
    {
        _eyesList = Managers.Database.eyesList;
        _eyesCNTMax = _eyesList.Count;
        // Starting at -1 makes the first CicleEyes call show index 0.
        _eyesCNT = -1;

        status = ManagerStatus.Started;
    }


    
    public void OnApplicationFocus(bool focus)
    {
        // When focus returns while the wardrobe is open, the room buttons are hidden again.
        if (focus == true)
        {
            if (isActiveWarderobe == true)
            {
                EnterWardrobeMode.SetActive(false);
                Guitar.SetActive(false);
                MiniGames.SetActive(false);
                PlayerUI.SetActive(false);
            }
        }         
    }

    public void VracajNormalno()
    {
        Managers.Arrangement.watchToUnlock.SetActive(false);
        GameObject[] containers = GameObject.FindGameObjectsWithTag("wardrobe-container");
        for (int i = 0; i < containers.Length; i++)
        {
            InstantiateItems instantiateItems = containers[i].GetComponent<InstantiateItems>();
            if (instantiateItems != null)
            {
                instantiateItems.InstantiateSelectedItem();
                instantiateItems.SaveItemsUsed();
            }
        }
    }

    public void WardrobeMode(bool isActive)
    {
        isActiveWarderobe = isActive;

        Managers.Room.Guitar.SetActive(false);

        Managers.Arrangement.BuyNowButton.SetActive(true);

        if (isActive)
        {


            // Opening while the bedroom is active returns here, after the guitar is hidden and the
            // buy button shown, so no canvas or button is toggled.
            if (Managers.Room.BedRoom.activeInHierarchy)
                return;


           
        }
        else
        {


            ArrangementPanel.SetActive(false);


            GameObject[] containers = GameObject.FindGameObjectsWithTag("wardrobe-container");
            for (int i = 0; i < containers.Length; i++)
            {

                InstantiateItems instantiateItems = containers[i].GetComponent<InstantiateItems>();

                if (instantiateItems != null)
                {
                    instantiateItems.InstantiateSelectedItem();
                    instantiateItems.SaveItemsUsed();
                }

            }

            // Buyed equal to 1 plays the outfit-change animation once and resets the flag to 0.
            if (Managers.Arrangement.Buyed == 1)
            {
                Managers.Player.anim.Play("19_Odeca_prom");
                Managers.Arrangement.Buyed = 0;
            }
        }



        // The wardrobe canvas and its exit button follow isActive, and the room UI gets the
        // opposite state.
        WardrobeCanvas.SetActive(isActive);
        ExitWardrobeMode.SetActive(isActive);
        PlayerUI.SetActive(!isActive);
        EnterArrangementMode.SetActive(!isActive);
        Napitci.SetActive(!isActive);
        EnterWardrobeMode.SetActive(!isActive);
        MiniGames.SetActive(!isActive);
        Guitar.SetActive(!isActive);     
        if (isActive == true)
        {
            Managers.Room.Gift.SetActive(false);
        }
    }

    public void CicleEyes()
    {
        // Wraps to 0 after the last item, so with 3 eye items the index runs 0, 1, 2, 0. With an
        // empty list the index becomes 0 and the lookup below throws ArgumentOutOfRangeException.
        if (_eyesCNT < _eyesCNTMax - 1)
        {
            _eyesCNT++;
        }
        else
        {
            _eyesCNT = 0;
        }
        // The texture from the "right" folder goes on leftEye and the one from "left" on rightEye.
        leftEye.mainTexture = Resources.Load("Textures/wardrobe/eyes/" + _eyesList[_eyesCNT].ID + "/right", typeof(Texture)) as Texture;
        rightEye.mainTexture = Resources.Load("Textures/wardrobe/eyes/" + _eyesList[_eyesCNT].ID + "/left", typeof(Texture)) as Texture;
    }

    public void JebiSe()
    {
        StartCoroutine(Waith1(1));
    }
    /// <summary>
    /// Waits a fixed 1 s whatever delay is passed, so klikGarderoba plays before wardrobe mode
    /// opens.
    /// </summary>
    public IEnumerator Waith1(float delay)
    {
        WarderobeAnim.Play("klikGarderoba");
        yield return new WaitForSeconds(1);
        WardrobeMode(true);
    }
}
