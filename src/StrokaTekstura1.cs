/*
 * Each frame, shows or hides the shared Stroka material through its alpha based on
 * Managers.Player.wc.value: below 10 sets alpha 1, above 80 sets alpha 0.
 */
using UnityEngine;

public class StrokaTekstura1 : MonoBehaviour
{

    public Material Stroka;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Managers.Player.wc.value < 10)
        {
            // The RGB values come from this object's own renderer, and only the alpha is changed
            // before writing to Stroka. Between 10 and 80, Stroka keeps whatever alpha it last
            // had.
            Color c = GetComponent<Renderer>().material.color;
            c.a = 1;
            Stroka.color = c;
        }
        else if (Managers.Player.wc.value > 80)
        {
            Color c = GetComponent<Renderer>().material.color;
            c.a = 0;
            Stroka.color = c;
        }

    }
}
