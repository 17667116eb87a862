/*
 * Spins the object about its forward axis and speeds it up in two stages, with the audio pitch
 * following the speed. Ubrzaj1 starts the sound and stage one, and the Ubrzaj2 coroutine switches
 * to stage two four seconds later. LateUpdate reads the static flags, starts one ramp per stage,
 * and multiplies the rotation by the shared multiplier every frame.
 */
using UnityEngine;
using System.Collections;

public class Ubrzaj : MonoBehaviour {
    public float RotationSpeed = 1f;
    private Transform OriginTransform;
    /// <summary>
    /// Shared by every instance: 1 is base speed, and the ramps raise it to 3.5 and then to 7.
    /// </summary>
    public static float mnozilac = 0;
    AudioSource _audioSrc;
    float timeScale = 1;
    public static bool animRun;
    float speed;
    float size;
    public static bool ubrzaj1, ubrzaj2;
    public static bool called;

    /// <summary>
    /// Each enable starts again at base speed: multiplier and pitch are 1 and neither stage is set.
    /// </summary>
    void OnEnable() {
        ubrzaj1 = false;
        ubrzaj2 = false;
        mnozilac = 1f;
        called = false;
        GetComponent<AudioSource>().pitch = 1f;
    }

    void Start() {
        ubrzaj1 = false;
        ubrzaj2 = false;
        OriginTransform = GetComponent<Transform>();
        mnozilac = 1f;
        _audioSrc = GetComponent<AudioSource>();
        GetComponent<AudioSource>().pitch = 1f;
        _audioSrc.pitch = 1f * Time.timeScale;
        animRun = false;
    }

    void SpeedUp(float value) {
        StartCoroutine(_SpeedUp(value));
    }
    IEnumerator _SpeedUp(float value) {
        // The multiplier rises 3 per second, so going from 1 to 3.5 takes about 0.83 s and from
        // 3.5 to 7 about 1.17 s. Pitch is the multiplier times timeScale, moved at most deltaTime
        // toward the target.
        while (mnozilac < value) {
            mnozilac = Mathf.MoveTowards(mnozilac, value, 3f * Time.deltaTime);
            _audioSrc.pitch = Mathf.MoveTowards(mnozilac * Time.timeScale, value, 1f * Time.deltaTime);
            timeScale = Time.timeScale;
            yield return null;
            yield return new WaitForEndOfFrame();
            animRun = false;
        }
    }
    void SpeedDown(float value) {
        StartCoroutine(_SpeedDown(value));
    }
    IEnumerator _SpeedDown(float value) {
        while (mnozilac > value) {
            mnozilac = Mathf.MoveTowards(mnozilac, value, 1f * Time.deltaTime);
            _audioSrc.pitch = Mathf.MoveTowards(mnozilac*Time.timeScale, value, 1f * Time.deltaTime);
            timeScale = Time.timeScale;
            yield return null;
            yield return new WaitForEndOfFrame();
            animRun = false;
        }
    }


    public void LateUpdate() {
        if (ubrzaj1) {
            if (!called) {
                called = true;
                SpeedUp(3.5f);
            }
        }
        else if (ubrzaj2 && called) {
            called = false;
            SpeedUp(7f);
            Debug.Log("   Speed up twice  ");
        }
        OriginTransform.Rotate(Vector3.forward, Time.deltaTime * RotationSpeed * mnozilac);
    }

    public void Ubrzaj1() {
        _audioSrc.Play();
        ubrzaj1 = true;
        ubrzaj2 = false;
        // Clearing called lets a repeated trigger restart stage one, and its stage two comes four
        // seconds after this trigger.
        called = false;
        StopCoroutine("Ubrzaj2");
        StartCoroutine("Ubrzaj2");
    }

    IEnumerator Ubrzaj2() {
        yield return new WaitForSeconds(4f);
        ubrzaj1 = false;
        ubrzaj2 = true;
    }
}
