/*
 * Runs the two gym activities, treadmill and weights, each as a timed coroutine that hides both
 * activity icons, plays a character animation, takes 30 sleep, raises play and grants XP, then
 * restores the scene. Both public entry points share one gate: sleep and eat must each be above
 * 30, or a potion prompt shows for two seconds instead. The treadmill also moves the character and
 * gym camera to fixed run poses and puts them back afterwards.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GymWorkOut : MonoBehaviour
{
    public CharacterSoundPlayer status { get; private set; }

    public GameObject TegIcon;
    public GameObject TrakaIcon;
    public GameObject MaxPotion;
    public GameObject Character;
    public GameObject CameraGym;
    public Vector3 CameraGymPositionRun;
    public Vector3 CameraGymRotatioRun;
    public Vector3 CameraGymPositionNormal;
    public Vector3 CameraGymRotatioNormal;
    public Vector3 GymRun;
    public Vector3 GymRunRotation;
    public GameObject Tegovi1;
    public GameObject Tegovi2;

    void Start()
    {
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
    }
   
    public void Run()
    {
        // The else-if is the exact complement of this test, so one branch always runs. Past the
        // gate sleep is above 30, so taking 30 leaves it above zero, e.g. 45 becomes 15.
        if (Managers.Player.sleep.value > 30 && Managers.Player.eat.value > 30)
        {
            // A treadmill run grants 17 XP in all: 3 here, 7 when the coroutine starts and 7 when
            // it ends.
            Managers.Level.addXp(3);
            StartCoroutine(Run(5f));

        }
        else if (Managers.Player.sleep.value <= 30 || Managers.Player.eat.value <= 30)
        {
            StartCoroutine(Potion(2f));
        }
    }
    public void PressTegici()
    {
        if (Managers.Player.sleep.value > 30 && Managers.Player.eat.value > 30)
        {
            // A weights session grants 13 XP in all: 3 here, 3 at the coroutine start and 7 at its
            // end.
            Managers.Level.addXp(3);
            StartCoroutine(Tegici(9f));

        }
        else if (Managers.Player.sleep.value <= 30 || Managers.Player.eat.value <= 30)
        {
            StartCoroutine(Potion(2f));
        }
    }
    IEnumerator Tegici(float vremence)
    {
        TegIcon.SetActive(false);
        
        TrakaIcon.SetActive(false);
        Tegovi1.SetActive(true);
        Tegovi2.SetActive(true);
        Managers.Level.addXp(3);
        Managers.Player.play.IncPlayValue();
        // The meter value and its slider are lowered separately, so they stay in step only if they
        // matched before.
        Managers.Player.sleep.value -= 30;
        Managers.Player.sleep.slid.value -= 30;
        Managers.Player.AutoSavePlayerPrefs();
        Managers.Player.anim.Play("DizeTegove");
        yield return new WaitForSeconds(vremence);
        Managers.Level.addXp(7);
        Tegovi1.SetActive(false);
        Tegovi2.SetActive(false);
        TegIcon.SetActive(true);
        TrakaIcon.SetActive(true);
    }
    IEnumerator Potion(float Time)
    {
        MaxPotion.SetActive(true);
        yield return new WaitForSeconds(Time);
        MaxPotion.SetActive(false);
    }
    IEnumerator Run(float vremence)
    {
     
        TegIcon.SetActive(false);
        TrakaIcon.SetActive(false);
        // The character's pose is saved here and restored after the run, but the camera goes back
        // to the fixed CameraGymPositionNormal and CameraGymRotatioNormal values, not to where it
        // was.
        Vector3 normalPosition = this.Character.transform.position;
        Quaternion normalRotation = this.Character.transform.rotation;
        this.Character.transform.position = GymRun;
        this.Character.transform.rotation = Quaternion.Euler(GymRunRotation);
        CameraGym.transform.rotation = Quaternion.Euler(CameraGymRotatioRun);
        CameraGym.transform.position = CameraGymPositionRun;
        Managers.Level.addXp(7);
        Managers.Player.anim.Play("traka");
        Managers.Player.play.IncPlayValue();
        Managers.Player.sleep.value -= 30;
        Managers.Player.sleep.slid.value -= 30;
        Managers.Player.AutoSavePlayerPrefs();
        
        yield return new WaitForSeconds(vremence);
        Managers.Level.addXp(7);
        Managers.Player.anim.Play("1_Idle");
        this.Character.transform.position = normalPosition;
        this.Character.transform.rotation = normalRotation;
        CameraGym.transform.rotation = Quaternion.Euler(CameraGymRotatioNormal);
        CameraGym.transform.position = CameraGymPositionNormal;
        TegIcon.SetActive(true);
        TrakaIcon.SetActive(true);

    }
}
