/*
 * A component whose Start hook runs once and performs no work.
 */
using UnityEngine;

public class NotifPush : MonoBehaviour
{
    void Start()
    {

    }
}
