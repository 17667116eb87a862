using UnityEngine;

/// <summary>
/// Holds two object references and defines only an empty Start.
/// </summary>
public class Vrti : MonoBehaviour
{
    public GameObject Vrteska;
    public GameObject Vrteska1;
    // Use this for initialization
    void Start()
    {

    }
}
