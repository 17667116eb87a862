/*
 * Holds the WC meter with fill and drain coroutines. IncWCValue sets the number of fill steps,
 * starts filling if idle and makes sure draining is running, so both coroutines can run at once.
 * Filling adds one unit and 1 XP every incSpeed seconds. When numberTwo is set, filling ends with
 * the toilet flush sound and a call to the room's goToWC. Update sets the "WC" animator integer
 * while the meter is at most 20 and the player is awake.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class WCManager : MonoBehaviour
{
    public Slider slid;
    public Text percentageText;

    public float value;
    public float incValue;
    public float incSpeed;
    public float decSpeed;

    public bool incValueCoroutineIsRunning;
    public bool decValueCoroutineIsRunning;
    [HideInInspector]
    public Coroutine IncValueCorutine;
    [HideInInspector]
    public Coroutine DecValueCorutine;
    public bool numberTwo;
    bool prikaziProcNaPocetku;

    // Use this for initialization
    void Start()
    {
        // Without "firstLaunch", filling steps every 0.03 s; otherwise it steps every 0.125 s.
        if (PlayerPrefs.HasKey("firstLaunch") == false)
        {
            incSpeed = 0.03f;
        }
        else
    if (PlayerPrefs.HasKey("firstLaunch") == true)
        {
            incSpeed = 0.125f; 
        }
    }

    IEnumerator ShowPercent()
    {
        yield return new WaitForSeconds(2.5f);
        prikaziProcNaPocetku = false;
        Debug.Log("Prikazuje procenat");
    }

    void Update()
    {
        if (value <= 20f && Managers.Player.isAwake == true)
        {
            Managers.Player.anim.SetInteger("WC", 1);
            
        }
        else
        {
            Managers.Player.anim.SetInteger("WC", 0);
        }
    }

    
    public IEnumerator IncValue()
    {
        incValueCoroutineIsRunning = true;

        // An amount of 5 gives up to 6 steps (i from 0 to 5), stopping early at 100; starting from
        // 97, that is three steps to reach 100.
        for (int i = 0; i <= incValue && value < 100; i++)
        {
            Debug.Log("Prolazi");
            value++;
            slid.value = value;
            SetPercentageText();

            Managers.Level.addXp(1);
            yield return new WaitForSeconds(incSpeed);
        }

        if (numberTwo)
        {
            // The flag is cleared before the flush, so a later fill does not repeat it.
            numberTwo = false;
            Managers.Room.GlobalAudioSource.clip = Managers.Room.toiletFlush;
            Managers.Room.GlobalAudioSource.Play();
            Managers.Room.goToWC();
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
        percentageText.text = Mathf.Clamp(value, 0, 100).ToString("F0") + string.Empty;
    }

    public void IncWCValue(float amount)
    {
        // A call made while filling still changes incValue, and the running loop reads it again at
        // each check.
        incValue = amount;

        if (!incValueCoroutineIsRunning)
        {
            StartCoroutine(IncValue());
        }
        SetPercentageText();
        if (!decValueCoroutineIsRunning)
        {
            DecWCValue();
        }
    }

    public void DecWCValue()
    {
        // The slider and label are refreshed before the drain restarts, so they match the current
        // value at once.
        slid.value = value;
        SetPercentageText();

        if (!decValueCoroutineIsRunning)
        {
            StartCoroutine(DecValue());
        }
    }
}
