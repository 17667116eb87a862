/*
 * Drives the character's hit and petting animations from presses on this object's collider. Every
 * handler does nothing while Managers.Room.canHit is true, and most steps also need a set of
 * panels and modes to be inactive. OnMouseDown resets the per-press drag timer. OnMouseDrag adds
 * to that timer, raises the play value and starts petting. OnMouseUp reads the timer to pick a
 * tap, which alternates two stomach hits through Brojac, or an end-of-drag reset. Stop keeps
 * MikControl.udarac true for five seconds after a release, and the public static NeSwipe is true
 * while petting starts and false after a release.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Play : MonoBehaviour {
    /// <summary>
    /// Cached from Managers.Player.anim in Start, so it holds whatever animator that reference
    /// pointed to at that moment.
    /// </summary>
    private Animator _anim;
    private float _dragTime;
    public AudioSource Igrac;
    public AudioClip None1;
    /// <summary>
    /// Tap counter that OnMouseUp steps before each counted tap and wraps from 2 back to 0, so
    /// counted taps alternate between 0 and 1.
    /// </summary>
    public int Brojac;
    public static bool NeSwipe;

    public void Start() {
        // Starting at -1 makes the first counted tap step to 0 and play "udarac stomak 2" first.
        Brojac = -1;
        _dragTime = 0f;
        _anim = Managers.Player.anim;
    }

    public void OnMouseDown() {
        if (!Managers.Room.canHit) {
            // _dragTime is the drag time of the current press. OnMouseUp treats less than 0.5 s
            // as a tap.
            _dragTime = 0f;
            if (Soap.KOlkoBalonceta == 0 && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy &&
                !Managers.Room.InterStitial.activeInHierarchy && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Level.PoceoLevel) {
                if (!Managers.Room.Age.activeInHierarchy && Managers.Room.Age1 == 0 && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy  && !Managers.Wardrobe.isActiveWarderobe) {
                    MikControl.udarac = true;
                }
                else {
                    MikControl.udarac = true;
                }
            }

            // This check is separate from the one above, so a single press in the bedroom can run
            // both. It plays the sleeping hit only while the player is not awake.
            if (Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Player.isAwake && !Managers.Room.InterStitial.activeInHierarchy && !Managers.Level.PoceoLevel) {
                Managers.Player.anim.Play("sp udarac stomak");
            }
        }
    }

    public void OnMouseDrag() {
        // Unity calls this on every frame the button stays down after a press on this collider.
        // The condition limits petting to the main room, with no bedroom, kitchen, wardrobe, age
        // or level-up screen showing.
        if (!Managers.Room.canHit && Soap.KOlkoBalonceta == 0 && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && !Managers.Room.Presvlacenje1.activeInHierarchy && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy &&
            !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Level.PoceoLevel && !Managers.Room.Age.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy &&
            !Managers.Wardrobe.isActiveWarderobe && !Managers.Room.BedRoom.activeInHierarchy) {
            if (Managers.Level.levelUpCanvas.activeInHierarchy) {
                return;
            }

            // Without the "firstLaunch" key, drag time only accumulates at tutorial step 6. At
            // other steps _dragTime stays 0, and release takes the tap path, which does nothing
            // before the key exists.
            if (!PlayerPrefs.HasKey("firstLaunch")) {
                if (Managers.Room.TutorijalKorak == 6) {
                    _dragTime += Time.deltaTime;
                }
                // The play value rises on every drag frame. On a frame that starts petting it
                // rises three times: here, below, and once more inside MazenjeAdd.
                Managers.Player.play.IncPlayValue();
                // Petting restarts only while layer 0 is not in "mazenje". Once the animator is
                // there, later drag frames only add play value.
                if (!_anim.GetCurrentAnimatorStateInfo(0).IsName("mazenje")) {
                    _anim.Play("glavno");
                    NeSwipe = true;
                    Managers.Player.anim.SetInteger("Mazenje", 2);
                    MikControl.udarac = true;
                    Managers.Player.play.IncPlayValue();
                    // The coroutine is started by name, so the string must match the method name
                    // exactly.
                    StartCoroutine("MazenjeAdd");
                    if (Managers.Level.levelUpCanvas.activeInHierarchy) {
                        Igrac.clip = None1;
                        Igrac.Play();
                    }
                }
            }
            else {
                // After the first launch, drag time builds up at every tutorial step.
                _dragTime += Time.deltaTime;
                Managers.Player.play.IncPlayValue();
                if (!_anim.GetCurrentAnimatorStateInfo(0).IsName("mazenje")) {
                    _anim.Play("glavno");
                    NeSwipe = true;
                    Managers.Player.anim.SetInteger("Mazenje", 2);
                    MikControl.udarac = true;
                    Managers.Player.play.IncPlayValue();
                    StartCoroutine("MazenjeAdd");
                    if (Managers.Level.levelUpCanvas.activeInHierarchy) {
                        Igrac.clip = None1;
                        Igrac.Play();
                    }
                }
            }
        }
    }

    public void OnMouseUp() {
        if (!Managers.Room.canHit) {
            if (Soap.KOlkoBalonceta == 0 && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel) {
                // Release handling is also skipped while the "wc izlazi" state is playing on layer
                // 0.
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("wc izlazi") && !Managers.Room.OdgledaoVideoPanel.activeInHierarchy && !Managers.Room.Presvlacenje1.activeInHierarchy &&
                    !Managers.Room.InterStitial.activeInHierarchy && !Managers.Room.odgledaoNapitakSpavanje.activeInHierarchy && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Level.PoceoLevel &&
                    !Managers.Room.Age.activeInHierarchy && !Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.Kitchen.activeInHierarchy  && !Managers.Wardrobe.isActiveWarderobe) {
                    Debug.Log("OVDEUDARAC");
                    // A release counts as a tap only when Age1 is 0 and the drag lasted under 0.5
                    // s. For example, a 0.7 s drag, or any release while Age1 is nonzero, takes
                    // the else branch.
                    if (Managers.Room.Age1 == 0 && _dragTime < 0.5f) {
                        if (!PlayerPrefs.HasKey("firstLaunch")) {
                        }
                        else {
                            // Trace from -1: first tap gives 0, second gives 1, third gives 2,
                            // which wraps to 0, and so on.
                            Brojac++;
                            if (Brojac >= 2) {
                                Brojac = 0;
                            }

                            // An odd tap crossfades into "udarac stomak" over 0.1 s, sets "stomak"
                            // to 1 and starts Stop. An even tap plays "udarac stomak 2" at once
                            // and sets "stomak" to 0.
                            if (Brojac >= 1) {
                                Debug.Log("OVDEUDARAC");
                                Brojac = 1;
                                NeSwipe = false;
                                _anim.CrossFade("udarac stomak", 0.1f);
                                Managers.Player.anim.SetInteger("stomak", Brojac);
                                MikControl.udarac = true;
                                StartCoroutine("Stop");
                            }
                            else {
                                NeSwipe = false;
                                Managers.Player.anim.Play("udarac stomak 2");
                                Managers.Player.anim.SetInteger("stomak", Brojac);
                            }
                        }
                    }
                    else {
                        // Ends a drag, or any release while Age1 is nonzero. Before the first
                        // launch it forces "Idle". It always sets Mazenje to 4 and plays the None1
                        // clip.
                        if (!PlayerPrefs.HasKey("firstLaunch")) {
                            Managers.Player.anim.Play("Idle");
                        }
                        Managers.Player.anim.SetInteger("Mazenje", 4);
                        MikControl.udarac = true;
                        NeSwipe = false;
                        Igrac.clip = None1;
                        Igrac.Play();
                    }

                    // Clearing the timer here, as well as in OnMouseDown, starts the next press
                    // from zero.
                    _dragTime = 0f;
                }
            }

            // In the bedroom with the player awake, a release plays "sp stomak" instead.
            if (Managers.Room.BedRoom.activeInHierarchy && !Managers.Room.PanelHranaWatch.activeInHierarchy && !Ui.OpenPanel && Managers.Player.isAwake && !Managers.Level.PoceoLevel) {
                Managers.Player.anim.Play("sp stomak");
            }

            // Every release starts its own Stop, and a tap can start a second one. None are
            // cancelled, so the earliest one to finish sets udarac false.
            StartCoroutine("Stop");
        }
    }

    /// <summary>
    /// The increment runs inside the StartCoroutine call itself. The coroutine then only waits 0.5
    /// s and ends.
    /// </summary>
    IEnumerator MazenjeAdd() {
        Managers.Player.play.IncPlayValue();
        yield return new WaitForSeconds(0.5f);
    }

    /// <summary>
    /// Sets udarac true at once and clears it 5 s later, whatever happened in between.
    /// </summary>
    IEnumerator Stop() {
        MikControl.udarac = true;
        yield return new WaitForSeconds(5f);
        MikControl.udarac = false;
    }
}
