/*
 * Handles the sleep potion: one path opens the potion panel, its Yes and No buttons close it and
 * return to the current room, and the coin path fills sleep after a short effect.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using Spine.Unity;
using UnityEngine.SocialPlatforms;

public class NapitakSpavanje : MonoBehaviour
{
    public GameObject Napitak1;

    public void KupljenNapitak()
    {
        // The coroutine is started by its name as a string, so renaming AjdeZvezdice1 breaks this
        // call without a compile error.
        StartCoroutine("AjdeZvezdice1");
    }

    public void Yes()
    {
        // After the rewarded ad under the key zaSpavanje, the panel closes as in No, going to the
        // living room if it is active and otherwise to the bedroom.
        adsUnity.ShowRewardVide0("zaSpavanje");
        
        Napitak1.SetActive(false);
        Managers.Room.OpenPause = false;
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.goToLivingRoom();
        }
        else
        {
            Managers.Room.goToBedRoom();
        }
        PlayerPrefs.Save();
    }

    public void No()
    {
        Napitak1.SetActive(false);
        Managers.Room.OpenPause = false;
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Managers.Room.goToLivingRoom();
        }
        else if (Managers.Room.BedRoom.activeInHierarchy)
        {
            Managers.Room.goToBedRoom();
            if (Managers.Player.isAwake)
            {
                Managers.Player.anim.Play("SpavacaIdleBudan");
            }
            else
            {
                Managers.Player.anim.Play("SpavaSoba");
            }
        }
    }

    public void KupljenNapitakPare()
    {
        // The 70 coins are checked here but removed only after the 2.5 second effect, once sleep
        // is already 100.
        if (Managers.Coin.value >= 70)
        {
            StartCoroutine("AjdeZvezdice");
        }
    }

    IEnumerator AjdeZvezdice()
    {
        // Effects play only while awake and only in the active room; asleep, sleep is still filled
        // without them.
        if (Managers.Player.isAwake)
        {
            if (Managers.Room.BedRoom.activeInHierarchy)
            {
                Managers.Player.anim.Play("spavaca partikal");
                Managers.Room.ParticleSpavaca.Play("animacijaParticle");
            }
        }
        if (Managers.Player.isAwake)
        {
            if (Managers.Room.livingRoom.activeInHierarchy)
            {

                Managers.Player.anim.Play("NapitakDnevnaSpavanje");
                Managers.Room.ParticleDnevna.Play("animacijaParticle");
            }
        }
        yield return new WaitForSeconds(2.5f);
        Managers.Player.sleep.value = 100;
        Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
        Managers.Player.sleep.SetPercentageText();
        Managers.Player.sleep.IncDecSleepValue();
        Managers.Coin.RemoveCoins(70);
        PlayerPrefs.Save();
    }

    IEnumerator AjdeZvezdice1()
    {
        yield return new WaitForSeconds(0.01f);
        Napitak1.SetActive(true);
        Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        Managers.Player.anim.Play("Settings");
    }
    
}
