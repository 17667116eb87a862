/*
 * On entering its animator state, plays tmp's CharacterSoundPlayer PlayAnim_1 sound.
 */
using UnityEngine;

public class PlayHii : StateMachineBehaviour
{
    public GameObject tmp;
    public override void OnStateEnter(Animator animator, AnimatorStateInfo stateInfo, int LayerIndex)
    {
        tmp.GetComponent<CharacterSoundPlayer>().PlayAnim_1();
    }

}
