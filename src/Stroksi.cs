using UnityEngine;
using System.Collections;

/// <summary>
/// Keeps a static level, saved under "StrokaLevel1", that a coroutine lowers by one every DecSpeed
/// seconds down to 0 and another sets back to 100 once it is there.
/// </summary>
public class Stroksi : MonoBehaviour
{
    public int DecSpeed;
    public static int StrokaLevel;
    public int StrokaLevelPreuzimanje;

    public bool decValueRunning = false;
    public bool incValueRunning = false;

    private void Awake()
    {

        // When the key is missing, the current static value is kept as the fallback.
        StrokaLevel = PlayerPrefs.GetInt("StrokaLevel1", StrokaLevel);

    }

    void Update()
    {
        INcDec();
        StrokaLevelFunc();
    }

    IEnumerator DecValue()
    {
        decValueRunning = true;
        while (StrokaLevel > 0)
        {
            StrokaLevel--;
            yield return new WaitForSeconds(DecSpeed);
        }
        decValueRunning = false;
    }
    IEnumerator IncValue()
    {
        incValueRunning = true;
        while (StrokaLevel <= 0)
        {
            StrokaLevel = 100;
            yield return new WaitForSeconds(DecSpeed);
        }
        incValueRunning = false;
    }

    public void IncStrokaValue()
    {
        if (incValueRunning == false)
        {
            StartCoroutine(IncValue());
        }
    }

    public void DecWCValue()
    {
        if (decValueRunning == false)
        {
            StartCoroutine(DecValue());
        }
    }
    /// <summary>
    /// Runs every frame; the running flags stop a second copy of either coroutine from starting.
    /// </summary>
    void INcDec()
    {
        DecWCValue();
        IncStrokaValue();
    }
    void StrokaLevelFunc()
    {
        // Saved every frame, so the stored value always follows the static one.
        PlayerPrefs.SetInt("StrokaLevel1", StrokaLevel);
    }





}
