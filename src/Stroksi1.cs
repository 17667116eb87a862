/*
 * Keeps a static StrokaLevel that is saved in PlayerPrefs under StrokaLevel1 and cycles it.
 * DecValue counts it down by one every DecSpeed seconds until it reaches zero, and IncValue sets
 * it back to 100 once it is zero. Update restarts whichever coroutine is not running and writes
 * the value to PlayerPrefs every frame. The two running flags stop a second copy of the same
 * coroutine from starting.
 */
using UnityEngine;
using System.Collections;

public class Stroksi1 : MonoBehaviour
{
    public static int StrokaLevel;
    public int StrokaLevelPreuzimanje;
    
    public int DecSpeed;

    
    

    public bool decValueRunning;
   
    public bool incValueRunning;

    void Awake()
    {
        // The second argument is returned when no key is saved. At that point StrokaLevel still
        // holds the static default of 0, unless another instance already loaded it.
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
        // Example: starting at 3 with DecSpeed 2, the value becomes 2, 1 and 0 at 0, 2 and 4
        // seconds, and the flag clears at 6 seconds.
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
        // StrokaLevel jumps straight to 100 and the loop exits after one wait, because the
        // condition is then false.
        while (StrokaLevel <= 0)
        {
            StrokaLevel = 100;
            yield return new WaitForSeconds(DecSpeed);
           
            
        }
        incValueRunning = false;

    }

    public void IncStrokaValue()
    {
        if (!incValueRunning)
        {
            StartCoroutine(IncValue());

        }
    }
    
    public void DecWCValue()
    {
        if (!decValueRunning)
        {
            StartCoroutine(DecValue());

        }
    }

    void INcDec()
    {
        DecWCValue();
        IncStrokaValue();
    }

    void StrokaLevelFunc()
    {
        // Saving every frame keeps the stored value equal to the live one without a separate save
        // point.
        PlayerPrefs.SetInt("StrokaLevel1", StrokaLevel);
    }
}
