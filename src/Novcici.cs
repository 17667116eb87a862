/*
 * Sets the assigned Animator's integer parameter Moze to zero when AnimatorNaNulu is called.
 */
using UnityEngine;

public class Novcici : MonoBehaviour
{
    public Animator _anim;

    void Start()
    {

    }

    public void AnimatorNaNulu()
    {
        _anim.SetInteger("Moze", 0);
    }
}
