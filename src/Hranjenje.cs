using UnityEngine;

/// <summary>
/// Feeding state of the talk-back pet: whether it is eating and how much food is left.
/// </summary>
public class Hranjenje : MonoBehaviour
{
    public bool isEating;
    public int KolkoHrane;
}
