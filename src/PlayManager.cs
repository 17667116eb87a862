/*
 * Tracks a play meter shown on a slider and a text label. On start it reads a stored bonus, starts
 * the countdown coroutine, and then zeroes and stores the bonus. DecValue lowers the value by one
 * every decSpeed seconds until zero. IncValue raises it by one, awards 2 XP and holds its running
 * flag for a second. The two flags keep each coroutine from being started twice, and Update drives
 * the "Play" animator integer from the value and the player's awake state.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PlayManager : MonoBehaviour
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

    public float addHapienesGame;

    void Start()
    {
        // The stored "valuePlay" is read, falling back to the current field value when the key is
        // absent.
        addHapienesGame = PlayerPrefs.GetFloat("valuePlay", addHapienesGame);
        DecPlayValue();
        StartCoroutine(WaithforHapp(0.5f));
    }

    public IEnumerator IncValue()
    {
        incValueCoroutineIsRunning = true;

        {
            slid.value = value + addHapienesGame;
            value++;
            slid.value = value;
            SetPercentageText();

            PlayerPrefs.Save();
            Managers.Level.addXp(2);
            yield return new WaitForSeconds(1f);
        }

        // The flag is cleared only after the one-second wait, so IncPlayValue calls inside that
        // second start no new step.
        incValueCoroutineIsRunning = false;
    }

    public IEnumerator DecValue()
    {
        decValueCoroutineIsRunning = true;

        // Each step removes one whole unit, so a value of 30 with decSpeed 2 takes 30 steps and
        // about 60 seconds to reach 0.
        while (value > 0)
        {
            value--;
            slid.value = value;
            SetPercentageText();

            PlayerPrefs.Save();
            yield return new WaitForSeconds(decSpeed);
        }

        decValueCoroutineIsRunning = false;
    }

    void Update()
    {
        // The flag is 1 while the value is at most 20 and the player is awake; for example, 20
        // gives 1 and 20.5 gives 0.
        if (value <= 20f && Managers.Player.isAwake == true)
        {
            Managers.Player.anim.SetInteger("Play", 1);

        }
        else
        {
            Managers.Player.anim.SetInteger("Play", 0);
        }
    }

    public void SetPercentageText()
    {
        // The display is clamped to 0-100 and rounded to a whole number, so 57.6 shows as 58; the
        // field itself is not clamped here.
        percentageText.text = Mathf.Clamp(value, 0, 100).ToString("F0") + "  ";
    }

    /// <summary>
    /// Adds a whole amount at once (an energy pack), kept within 0-100.
    /// </summary>
    public void AddValue(int amount)
    {
        value = Mathf.Clamp(value + amount, 0, 100);
        slid.value = value;
        SetPercentageText();
    }

    public void IncPlayValue()
    {
        if (!incValueCoroutineIsRunning)
        {
            StartCoroutine(IncValue());
        }

        // Raising play also restarts the countdown if it had already ended at zero, so the meter
        // drains again after a rise.
        if (!decValueCoroutineIsRunning)
        {
            DecPlayValue();
        }
    }

    public void DecPlayValue()
    {
        SetPercentageText();

        if (!decValueCoroutineIsRunning)
        {
            StartCoroutine(DecValue());
        }
        PlayerPrefs.Save();
    }

    public IEnumerator WaithforHapp(float time)
    {
        // The bonus is cleared before the wait, so the stored value is zero from the first frame;
        // the wait delays nothing else.
        addHapienesGame = 0;
        PlayerPrefs.SetFloat("valuePlay", addHapienesGame);
        yield return new WaitForSeconds(time);
    }
}
