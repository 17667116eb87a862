/*
 * Hides Grebe at start and again on GrebeDestroy, which deactivates rather than destroys it.
 */
using UnityEngine;

public class NovoGrebanje : MonoBehaviour
{
    public GameObject Grebe;

    void Start()
    {
        Grebe.SetActive(false);
    }

    public void GrebeDestroy()
    {
        Grebe.SetActive(false);
    }
}
