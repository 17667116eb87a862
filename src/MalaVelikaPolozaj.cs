/*
 * Switches a group of scene objects between two preset layouts. Manje and Veliko each write five
 * stored Vector3 values: world positions for Sto and the three food objects, and a local scale for
 * Tanjiri. The values are set in the Inspector, and no state is kept between calls, so whichever
 * method ran last decides the layout.
 */
using UnityEngine;
using UnityEngine.UI;

public class MalaVelikaPolozaj : MonoBehaviour
{

    public GameObject Sto;
    public RectTransform Tanjiri;
    public GameObject Food1;
    public GameObject Food2;
    public GameObject Food3;

    public Vector3 StoKadJeMala;
    public Vector3 TanjiriMali;
    public Vector3 Food1KadJeMala;
    public Vector3 Food2KadJeMala;
    public Vector3 Food3KadJeMala;

    public Vector3 StoKadJeVelika;
    public Vector3 TanjiriVeliki;
    public Vector3 Food1KadJeVelika;
    public Vector3 Food2KadJeVelika;
    public Vector3 Food3KJeVelika;


    // Use this for initialization
    void Start()
    {

    }

    public void Manje()
    {
        Sto.transform.position = StoKadJeMala;
        // Tanjiri is resized rather than moved, so its position comes from the scene and stays the
        // same in both layouts.
        Tanjiri.transform.localScale = TanjiriMali;
        Food1.transform.position = Food1KadJeMala;
        Food2.transform.position = Food2KadJeMala;
        Food3.transform.position = Food3KadJeMala;

    }

    /// <summary>
    /// Mirror of Manje that uses the KadJeVelika values, plus Food3KJeVelika for the third food
    /// object.
    /// </summary>
    public void Veliko()
    {
        Sto.transform.position = StoKadJeVelika;
        Tanjiri.transform.localScale = TanjiriVeliki;
        Food1.transform.position = Food1KadJeVelika;
        Food2.transform.position = Food2KadJeVelika;
        Food3.transform.position = Food3KJeVelika;
    }
}
