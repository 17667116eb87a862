/*
 * Moves the Hrana object far away at start when the living room is not active in the hierarchy.
 */
using UnityEngine;

public class ZabraniHranu : MonoBehaviour
{

    public GameObject Hrana;
    // Use this for initialization
    void Start()
    {
        if (Managers.Room.livingRoom.activeInHierarchy == false)
        {
            Hrana.transform.position = new Vector3(1000f, 1000f, 1000f);
        }
    }
}
