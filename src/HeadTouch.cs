/*
 * Handles taps on the character's head. While it is awake and no overlay, bubble, level or bedroom
 * is active, taps count up and play UdaracGlava with the count, raising the play value per hit. A
 * press on a sleeping character in the bedroom plays "sp udarac". A release on an awake one there
 * cycles udaracGlavaInteger and plays "sp glava". Every release starts Stop, which holds
 * MikControl.udarac for 5 s and then clears canHit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class HeadTouch : MonoBehaviour
{
    /// <summary>
    /// Static, so the tap count is shared by all instances.
    /// </summary>
    public static int _cnt;
    int udaracPada;
    bool mozeDaPada;
    /// <summary>
    /// Counts hits that passed every check and played the head-hit animation.
    /// </summary>
    public static int Brojac;
    /// <summary>
    /// Bedroom release counter. It goes 1, 2, 0 and repeats.
    /// </summary>
    int UdSpavanje;
    float Granica = 0.7f;

    /// <summary>
    /// _cnt counts taps 1, 2, 3. The third resets it to 0 before the hit, so glavaUdarac gets 1, 2,
    /// then 0. It also sets canHit, which blocks taps until the release's Stop clears it.
    /// </summary>
    public void OnMouseDown()
    {
        if (!Managers.Room.canHit && Managers.Player.isAwake && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy && Soap.KOlkoBalonceta == 0 && !Managers.Level.PoceoLevel && !Managers.Room.BedRoom.activeInHierarchy && !mozeDaPada)
        {
            _cnt++;
            Debug.Log("Udarac");
            if (_cnt > 2)

            {
                Debug.Log("ProsoUdarac");
                _cnt = 0;
                UdaracGlavaFunc();
                Managers.Room.canHit = true;

            }
            else
            {
                Debug.Log("UdaracNumberTwo");
                UdaracGlavaFunc();
            }
        

        }
        // This is independent of the tap branch above. It applies only when asleep in the bedroom.
        if (!Managers.Player.isAwake && !Ui.OpenPanel && Managers.Room.BedRoom.activeInHierarchy && !Managers.Level.PoceoLevel)
        {
            Managers.Player.anim.Play("sp udarac");
        }
    }

    public void OnMouseUp()
    {
        if (Managers.Room.BedRoom.activeInHierarchy == true && !Ui.OpenPanel && Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy && !Managers.Level.PoceoLevel)
        {
            UdSpavanje++;
            // For example, 2 becomes 3, which resets to 0, so the animator sees 1, 2, 0.
            if (UdSpavanje > 2)
            {
                UdSpavanje = 0;
            }

            Debug.Log(UdSpavanje + "Udarac");
            Managers.Player.anim.SetInteger("udaracGlavaInteger", UdSpavanje);
            Managers.Player.anim.Play("sp glava");
        }
        MikControl.udarac = true;
        StartCoroutine("Stop");
    }

    public void UdaracGlavaFunc()
    {
        if (Managers.Player.isAwake && !Ui.OpenPanel)
        {
            // Taps during the "wc izlazi" clip, or with wc.numberTwo set, still advance _cnt in
            // OnMouseDown but play no hit.
            if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc izlazi"))
            {
                if (!Managers.Player.wc.numberTwo && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy && Soap.KOlkoBalonceta == 0 && !Managers.Level.PoceoLevel && !Managers.Room.BedRoom.activeInHierarchy)
                {
                    Debug.Log("PADAAAKAD");
                    Brojac++;
                    // Each accepted hit raises the play value before the animation starts.
                    Managers.Player.play.IncPlayValue();

                    Debug.Log(_cnt + "KolkiJe");
                    Managers.Player.anim.SetInteger("glavaUdarac", _cnt);
                    Managers.Player.anim.Play("UdaracGlava");

                }
            }
        }
    }


    private IEnumerator Stop()
    {
        MikControl.udarac = true;
        yield return new WaitForSeconds(5f);
        MikControl.udarac = false;
        // canHit is cleared only when a Stop ends, so after the third tap, taps stay blocked until
        // 5 s after a release.
        Managers.Room.canHit = false;

    }

}
