/*
 * Holds the sleep meter. IncValue fills it by one unit every incSpeed seconds, for up to
 * incValue+1 steps while below 100, and DecValue drains it by one unit every decSpeed seconds down
 * to zero. IncSleepValue and DecSleepValue each stop the opposite coroutine through its stored
 * handle before starting their own. IncDecSleepValue picks between them from the player's awake
 * state and stores that state. In scene 1, Update drives the "PospanEat" and "Sleep" animator
 * integers from this meter and the eat meter.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class SleepManager : MonoBehaviour
{
    public Slider slid;
    public Text percentageText;

    public float value;
    public float incValue;
    public float incSpeed;
    public float decSpeed;

    public bool incValueCoroutineIsRunning;
    public bool decValueCoroutineIsRunning;
    public Coroutine IncValueCorutine;
    public Coroutine DecValueCorutine;
    bool prikaziProcNaPocetku;

    // Use this for initialization
    void Start()
    {
        // Without "firstLaunch", filling steps every 0.02 s; otherwise it steps every 20 s.
        if (PlayerPrefs.HasKey("firstLaunch") == false)
        {
            incSpeed = 0.02f;
        }
        else
    if (PlayerPrefs.HasKey("firstLaunch") == true)
        {
            incSpeed = 20f; 
        }
    }

    IEnumerator ShowPercent()
    {
        yield return new WaitForSeconds(0.5f);
        prikaziProcNaPocetku = false;
    }

    void Update()
    {
        // The animation flags are set only while scene index 1 is loaded.
        if (Application.loadedLevel == 1)
        {
            // The combined sleepy-and-hungry state clears the separate "Sleep" and "Hungry"
            // states, which then stay clear while both meters are low.
            if (value <= 20f && Managers.Player.eat.value <= 20f && Managers.Player.isAwake == true)
            {
                Managers.Player.anim.SetInteger("PospanEat", 1);
                Managers.Player.anim.SetInteger("Sleep", 0);
                Managers.Player.anim.SetInteger("Hungry", 0);
                
            }
            else
            {
                Managers.Player.anim.SetInteger("PospanEat", 0);
            }

            // With the eat meter above 20 only "Sleep" is set; at or below 20, the combined branch
            // above applies.
            if (value <= 20f && Managers.Player.eat.value > 20f && Managers.Player.isAwake == true)
            {
                Managers.Player.anim.SetInteger("Sleep", 1);
            }
            else
            {
                Managers.Player.anim.SetInteger("Sleep", 0);
            }
        }
    }

    public IEnumerator IncValue()
    {
        incValueCoroutineIsRunning = true;

        // The counter runs from 0 to incValue inclusive, so incValue 10 allows up to 11
        // increments, ending early once the value reaches 100.
        for (int i = 0; i <= incValue && value < 100; i++)
        {
            if (!PlayerPrefs.HasKey("firstLaunch"))
            {
                // Without "firstLaunch", the meter fills only while it is at most 50, so it stops
                // at 51; the remaining iterations only log and do not wait.
                if (value <= 50)
                {
                    value++;
                    slid.value = value;
                    SetPercentageText();

                    Managers.Level.addXp(1);
                    yield return new WaitForSeconds(incSpeed);
                }

                else
                {
                    Debug.Log("viseOd40");
                }
            }
            else
            {
                value++;
                slid.value = value;
                SetPercentageText();

                Managers.Level.addXp(1);
                yield return new WaitForSeconds(incSpeed);
            }
        }

        incValueCoroutineIsRunning = false;
    }

    public IEnumerator DecValue()
    {
        decValueCoroutineIsRunning = true;

        while (value > 0)
        {
            value--;
            slid.value = value;
            SetPercentageText();

            yield return new WaitForSeconds(decSpeed);
        }

        decValueCoroutineIsRunning = false;
    }

    public void SetPercentageText()
    {
        // The label shows the clamped value rounded to a whole number, followed by a space.
        percentageText.text = Mathf.Clamp(value, 0, 100).ToString("F0") + " ";
    }

    public void SpavanjeNula()
    {
        // Empties the meter at once and refreshes the slider and label without touching the
        // coroutines.
        value = 0;
        slid.value = value;
        SetPercentageText();
    }

    public void IncSleepValue()
    {
        Debug.Log("Rastessss");
        // The Coroutine handles guard the stop and are cleared when it is stopped; a run that
        // ended by itself (its running flag false) is started again.
        if (DecValueCorutine != null)
        {
            StopCoroutine(DecValueCorutine);
            DecValueCorutine = null;
        }

        if (IncValueCorutine == null || !incValueCoroutineIsRunning)
        {
            IncValueCorutine = StartCoroutine(IncValue());
        }
    }

    public void DecSleepValue()
    {
        // Before switching to draining, this calls the room manager's DestroyZEf.
        Managers.Room.DestroyZEf();
        slid.value = value;
        SetPercentageText();

        if (IncValueCorutine != null)
        {
            StopCoroutine(IncValueCorutine);
            IncValueCorutine = null;
        }

        // Draining restarts if no handle exists or the last run has already reached zero.
        if (DecValueCorutine == null || !decValueCoroutineIsRunning)
        {
            DecValueCorutine = StartCoroutine(DecValue());
        }
    }

    public void IncDecSleepValue()
    {
        SetPercentageText();

        if (!Managers.Player.isAwake)
        {
            IncSleepValue();
        }
        else
    if (Managers.Player.isAwake)
        {
            DecSleepValue();
        }
        // The awake state is written to prefs on every call, so a reload picks the same direction.
        PrefsManager.SetBool("isAwake", Managers.Player.isAwake);
    }
}
