/*
 * Coordinates the four need managers for play, eat, WC and sleep, which sit on the same object.
 * Startup looks them up, loads their saved values and refreshes their sliders and labels. On
 * losing focus or being disabled, it records a seconds-in-month timestamp and saves all values. On
 * regaining focus, Init subtracts the elapsed seconds divided by each manager's decSpeed, clamps
 * the result to 0-100 and restarts the drain coroutines. Sleep rises instead of falling while the
 * character is not awake, and without the "firstLaunch" key Init seeds default values and marks
 * the character awake.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour, IGameManager
{
    public ManagerStatus status { get; private set; }

    public Animator anim;
    public GameObject eatCollider;
    public bool isAwake;
    public PlayManager play;
    public EatManager eat;
    public WCManager wc;
    public SleepManager sleep;
    private int _timeOnAwake;
    private int _timeOnSave;
    private float _timePassed;

    private bool isFocus;
    private float laze;

    public void Startup()
    {
        // These lookups need all four managers on this same GameObject, because
        // AutoLoadPlayerPrefs below dereferences them.
        play = GetComponent<PlayManager>();
        eat = GetComponent<EatManager>();
        wc = GetComponent<WCManager>();
        sleep = GetComponent<SleepManager>();
        AutoLoadPlayerPrefs();
        play.slid.value = play.value;
        play.SetPercentageText();

        eat.slid.value = eat.value;
        eat.SetPercentageText();

        wc.slid.value = wc.value;
        wc.SetPercentageText();

        sleep.slid.value = sleep.value;
        sleep.SetPercentageText();

        if (Managers.Player.isAwake == true)
        {
            Managers.Player.sleep.DecValue();
        }
        else
        if (Managers.Player.isAwake == false)
        { 
            Managers.Player.sleep.IncValue();
            // A character that is not awake is placed at the room's pause position.
            Managers.Room.Character.transform.position = Managers.Room.PausePosition;
        }

        status = ManagerStatus.Started;
        AutoLoadPlayerPrefs();
    }

    public void OnEnable()
    {
        // Loading is deferred by 0.1 s; Waith then reloads and runs Init only when
        // Loading.isFocus1 is set.
        StartCoroutine(Waith(0.1f));
    }

    public void OnApplicationFocus(bool focus)
    {
        // Focus loss saves the timestamp and values, the same as OnDisable, and focus gain applies
        // the time passed since that save.
        if (focus)
        {
            isFocus = focus;
            Init();
        }

        if (!focus)
        {
            DeInit();
        }
    }

    private void OnDisable()
    {
        DeInit();
    }

    private void Init()
    {
        // Without the "firstLaunch" key, values are seeded (play 60, the others 0), sound is set
        // to 1 and the character is placed awake in the living room.
        if (!PlayerPrefs.HasKey("firstLaunch"))
        {
            play.value = 60f;
            eat.value = 0;
            wc.value = 0;
            sleep.value = 0;
            MicControlC.SoundSave = 1;
            PlayerPrefs.SetFloat("Sound1", MicControlC.SoundSave);
            Managers.Room.Character.transform.position = Managers.Room.CharacterLivingRoomPostion;
            sleep.DecValue();
            isAwake = true;
            PrefsManager.SetBool("isAwake", isAwake);
        }
        else
        {
            _timeOnAwake = DateTimeNowInSec();
            // Both stamps count seconds from the start of the month. For example, a save on day 3
            // at 10:00 (295200) and a resume on day 3 at 11:00 (298800) give 3600 seconds.
            _timePassed = _timeOnAwake - _timeOnSave;
            // A day below the saved one means a new month began meanwhile; its count restarted at
            // the first day, so the past month's length is added back.
            if (_timeOnAwake / 86400 < _timeOnSave / 86400)
            {
                System.DateTime lastMonth = System.DateTime.Now.AddMonths(-1);
                _timePassed += System.DateTime.DaysInMonth(lastMonth.Year, lastMonth.Month) * 86400;
            }

            // Offline drain matches the live coroutine's rate of one unit per decSpeed seconds.
            // For example, 3600 seconds with decSpeed 36 removes 100 points, and clamping then
            // stops the value at 0.
            play.value -= _timePassed / play.decSpeed;

            play.value = Mathf.Clamp(play.value, 0, 100);
            play.slid.value = play.value;

            eat.value -= _timePassed / eat.decSpeed;

            eat.value = Mathf.Clamp(eat.value, 0, 100);
            eat.slid.value = eat.value;

            wc.value -= _timePassed / wc.decSpeed;

            wc.value = Mathf.Clamp(wc.value, 0, 100);
            wc.slid.value = wc.value;

            // Sleep moves at the same rate but upward while not awake, using decSpeed rather than
            // incSpeed for the offline rise.
            if (isAwake)
            {
                sleep.value -= _timePassed / sleep.decSpeed;

                sleep.value = Mathf.Clamp(sleep.value, 0, 100);
                sleep.slid.value = sleep.value;
            }
            else
            {
                sleep.value += _timePassed / sleep.decSpeed;

                sleep.value = Mathf.Clamp(sleep.value, 0, 100);
                sleep.slid.value = sleep.value;
            }
        }

        // After the offline adjustment each manager restarts its live coroutine, and sleep chooses
        // filling or draining from isAwake.
        play.DecPlayValue();
        eat.DecEatValue();
        wc.DecWCValue();
        sleep.IncDecSleepValue();
    }

    private void DeInit()
    {
        // The stamp is taken before saving, so the next Init difference measures the time spent
        // out of focus.
        _timeOnSave = DateTimeNowInSec();
        AutoSavePlayerPrefs();
    }

    /// <summary>
    /// Counts seconds from the start of the month using only day, hour, minute and second, so
    /// differences are correct only when both readings fall in the same month or in two months
    /// that follow each other (Init adds the past month's length).
    /// </summary>
    private int DateTimeNowInSec()
    {
        return System.DateTime.Now.Second + (System.DateTime.Now.Minute * 60) + (System.DateTime.Now.Hour * 3600) + (System.DateTime.Now.Day * 86400);
    }

    private IEnumerator InitCo(float Time)
    {
        yield return new WaitForSeconds(0.1f);
        Init();
    }

    private IEnumerator DeInitCo(float Time)
    {
        yield return new WaitForSeconds(0.0f);
        DeInit();
    }

    public void AutoSavePlayerPrefs()
    {
        // These keys must match the ones read in AutoLoadPlayerPrefs.
        PlayerPrefs.SetInt("timeOnSave", _timeOnSave);
        PlayerPrefs.SetFloat("playValue", play.value);
        PlayerPrefs.SetFloat("eatValue", eat.value);
        PlayerPrefs.SetFloat("wcValue", wc.value);
        PlayerPrefs.SetFloat("sleepValue", sleep.value);
        PrefsManager.SetBool("isAwake", isAwake);
        PlayerPrefs.Save();
    }

    public void AutoLoadPlayerPrefs()
    {
        // Missing keys read as 0, so a fresh install loads zeros and a false isAwake until Init
        // seeds the first-launch values.
        _timeOnSave = PlayerPrefs.GetInt("timeOnSave");
        play.value = PlayerPrefs.GetFloat("playValue");
        eat.value = PlayerPrefs.GetFloat("eatValue");
        wc.value = PlayerPrefs.GetFloat("wcValue");

        sleep.value = PlayerPrefs.GetFloat("sleepValue");
        sleep.slid.value = sleep.value;
        isAwake = PrefsManager.GetBool("isAwake");
    }

    private IEnumerator WaithLoad(float time)
    {
        // Sliders are set at once, while the labels are refreshed only after the delay.
        play.slid.value = play.value;
        eat.slid.value = eat.value;
        wc.slid.value = wc.value;
        sleep.slid.value = sleep.value;
        yield return new WaitForSeconds(time);
        play.SetPercentageText();
        eat.SetPercentageText();
        wc.SetPercentageText();
        sleep.SetPercentageText();
    }

    public IEnumerator Waith(float Time)
    {
        yield return new WaitForSeconds(Time);
        // Saved values are reloaded before Init so the elapsed time is measured from the stored
        // timestamp.
        if (Loading.isFocus1)
        {
            AutoLoadPlayerPrefs();
            Init();
        }
    }
}
