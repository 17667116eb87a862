/*
 * Only exposes an AudioSource field, Muzika, set in the Inspector, and has no behaviour of its
 * own.
 */
using UnityEngine;

public class SobazaPresvlacenjeZvul : MonoBehaviour {
    public AudioSource Muzika;

    
}
