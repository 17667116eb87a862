/*
 * Each frame, picks one of three sprites for Smajli from Managers.Player.play.value: above 50
 * gives SmajliOsmeh, above 25 up to 50 gives SmajliRavan, and 25 or less gives SmajliTuzan.
 */
using UnityEngine;
using UnityEngine.UI;

public class MenjaSmajli : MonoBehaviour
{

    public Sprite SmajliOsmeh;
    public Sprite SmajliRavan;
    public Sprite SmajliTuzan;


    public Image Smajli;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        if (Managers.Player.play.value > 50f)
        {
            Smajli.sprite = SmajliOsmeh;
        }
        if (Managers.Player.play.value <= 50f && Managers.Player.play.value > 25f)
        {
            Smajli.sprite = SmajliRavan;
        }
        // The boundaries fall on the lower side: a value of 50 gives SmajliRavan and a value of 25
        // gives SmajliTuzan.
        if (Managers.Player.play.value <= 25)
        {
            Smajli.sprite = SmajliTuzan;
        }

    }
}
