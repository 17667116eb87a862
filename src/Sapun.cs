using UnityEngine;

/// <summary>
/// Toy behaviour of the talk-back pet; MikControl switches it off while the pet listens.
/// </summary>
public class Sapun : MonoBehaviour
{
}
