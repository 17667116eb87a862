/*
 * On a click over this object's collider, plays a foot animation on Managers.Player.anim, chosen
 * by room and awake state. Outside the bedroom, with no blocking panel, it raises the play value,
 * alternates Brojac between 0 and 1 for the Udarci parameter, and sets MikControl.udarac for five
 * seconds. In BedRoom, it plays one clip when the player is awake and another when asleep. Nothing
 * happens while Managers.Room.canHit is true.
 */
using UnityEngine;
using System.Collections;

public class touchFoot : MonoBehaviour
{
    public int Brojac;

    public void Start()
    {
        // Starting at -1 makes the first kick send 0, followed by 1, 0, 1 and so on.
        Brojac = -1;
    }


    public void OnMouseDown()
    {

        if (!Managers.Room.canHit)
        {


            if (!Managers.Room.OdgledaoVideoPanel.activeInHierarchy
                && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && !Managers.Level.PoceoLevel && !Managers.Player.wc.numberTwo)
            {
                // Besides the panels, this requires Soap.KOlkoBalonceta and Age1 to be 0, the
                // player to be awake, and neither BedRoom nor Kitchen to be active.
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc izlazi") && Soap.KOlkoBalonceta == 0 && !Managers.Level.levelUpCanvas.activeInHierarchy
                   && !Managers.Room.Age.activeInHierarchy && Managers.Room.Age1 == 0 && Managers.Player.isAwake
                     && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy
                    )

                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("SapunjaSe") && !Managers.Room.Presvlacenje1.activeInHierarchy
                            && !Managers.Room.InterStitial.activeInHierarchy)
                    {
                        Managers.Player.play.IncPlayValue();
                        Brojac++;
                        if (Brojac > 1)
                        { Brojac = 0; }
                        // The state restarts on every click, and the Udarci integer receives the
                        // alternating counter.
                        Managers.Player.anim.Play("UdaracNogaLeva");
                        Managers.Player.anim.SetInteger("Udarci", Brojac);
                        MikControl.udarac = true;
                        // Repeated clicks start overlapping Stop coroutines. The earliest one
                        // clears udarac five seconds after its own click, even if a later kick is
                        // still within its five seconds.
                        StartCoroutine("Stop");
                    }
                }
            }

            // The two bedroom checks differ only in isAwake, so at most one of them runs per
            // click.
            if (Managers.Room.BedRoom.activeInHierarchy && !Ui.OpenPanel && !Managers.Room.PanelHranaWatch.activeInHierarchy &&
                !Managers.Level.levelUpCanvas.activeInHierarchy && Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy
                && !Managers.Level.PoceoLevel)
            {
                Managers.Player.anim.Play("sp udarac noga l");

            }

            if (Managers.Room.BedRoom.activeInHierarchy && !Ui.OpenPanel && !Managers.Room.PanelHranaWatch.activeInHierarchy &&
               !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy
               && !Managers.Level.PoceoLevel)
            {
                Managers.Player.anim.Play("sp spava noga l");



            }

        }
    }

    IEnumerator Stop()
    {
        // udarac is already set before this coroutine starts. Setting it again here makes the five
        // seconds count from the coroutine's start.
        MikControl.udarac = true;
        yield return new WaitForSeconds(5);
        MikControl.udarac = false;
    }

}
