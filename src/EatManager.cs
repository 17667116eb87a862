using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using Spine.Unity;

/// <summary>
/// Hunger meter: value runs from 0 to 100, rising in one-point steps when fed and falling by one
/// point every decSpeed seconds.
/// </summary>
public class EatManager : MonoBehaviour
{
    public Slider slid;
    public Text percentageText;
    public float value;
    public float incValue;
    public float incSpeed;
    public float decSpeed;
    public bool incValueCoroutineIsRunning;
    public bool decValueCoroutineIsRunning;

    public bool daljede;
    private Coroutine incValueCoroutine;
    public Coroutine IncValueCorutine;
    public Coroutine DecValueCorutine;
    private bool prikaziProcNaPocetku;

    public IEnumerator IncValue()
    {
        incValueCoroutineIsRunning = true;
        // incValue n allows up to n+1 steps, and it stops early at 100; each step grants 1 XP.
        // incValue counts down the steps still to come, so a feeding that restarts the run adds
        // to what is left rather than granting the done steps again.
        for (; incValue >= 0; incValue--)
        {
            if (value >= 100.0f)
            {
                
                break;
            }
            value++;
            slid.value = value;
            SetPercentageText();
            Managers.Level.addXp(1);
            
            yield return new WaitForSeconds(incSpeed);
        }
        incValue = 0;
        incValueCoroutineIsRunning = false;
    }

    public IEnumerator WaithforHapp(float time)
    {
        
        StartCoroutine(ShowPercent());
        yield return new WaitForSeconds(time);  
    }

    private System.Collections.IEnumerator ShowPercent()
    {
        yield return new WaitForSeconds(0.5f);
        prikaziProcNaPocetku = false;
    }

   void Update()
    {
        // At 20 or below, and only while awake, the animator's Hungry parameter is set, unless
        // sleep is low too, which SleepManager shows as the combined state.
        if(value<=20&&Managers.Player.sleep.value>20f&&Managers.Player.isAwake)
        {
            Managers.Player.anim.SetInteger("Hungry",1);
        }
        else
        {
            Managers.Player.anim.SetInteger("Hungry",0);
        }
    }

    public IEnumerator DecValue()
    {
        decValueCoroutineIsRunning = true;
        while(value > 0.0f)
        {
            // While daljede is true, hunger is held in place, but the loop keeps waiting.
            if (!daljede)
            {
                value--;
                slid.value = value;
                SetPercentageText();
            }

            yield return new WaitForSeconds(decSpeed);
        }
        decValueCoroutineIsRunning = false;
    }

    public void SetPercentageText()
    {
        // The display is clamped to 0–100 and rounded, e.g. 57.6 shows as "58".
        percentageText.text = Mathf.Clamp(value, 0f, 100f).ToString("F0") + "  ";
    }

    public void IncEatValue(int incVal)
    {
        if (incValueCoroutine == null)
        {
            incValue = incVal;
            incValueCoroutine = StartCoroutine(IncValue());
        }
        else if (incValue <= 100)
        {
            incValue += incVal;
            StopCoroutine(incValueCoroutine);
            incValueCoroutine = null;
            incValueCoroutine = StartCoroutine(IncValue());
        }
        
        // Feeding also restarts the decay if it had stopped at 0.
        if (decValueCoroutineIsRunning == false)
        {
            DecEatValue();
        }
    }

    public void DecEatValue()
    {
        slid.value = value;
        SetPercentageText();
        if (decValueCoroutineIsRunning == false)
        {
            StartCoroutine(DecValue());
        }
    }
    
}
