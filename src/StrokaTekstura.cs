/*
 * Sets the alpha of the Stroka material from the WC meter, half a second after a coroutine that is
 * started every frame.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class StrokaTekstura : MonoBehaviour
{

    public Material Stroka;

    void Start()
    {

    }

    void Update()
    {
        StartCoroutine(StrokaTest(0.5f));
    }

    IEnumerator StrokaTest(float delay)
    {
        yield return new WaitForSeconds(delay);

        if (Managers.Player.wc.value < 10)
        {
            var color = GetComponent<Renderer>().material.color;
            // The colour is taken from this object's renderer material with only the alpha
            // replaced; meters from 10 to 80 leave the last alpha in place.
            color.a = 1;
            Stroka.color = color;
        }
        else
        if (Managers.Player.wc.value > 80)
        {
            var color = GetComponent<Renderer>().material.color;
            color.a = 0;
            Stroka.color = color;
        }
    }

}
