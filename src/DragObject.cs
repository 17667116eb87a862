/*
 * Lets the player slide an object along X with the mouse, clamped between minPosition and
 * maxPosition. Y and Z stay fixed. The Animator is switched off while dragging so its clips cannot
 * override the hand-set position, and it is switched back on at release. All drag input is ignored
 * while wc.numberTwo is set. OpenCurtain and CloseCurtain play the room sound and a clip only when
 * _isCurtainOpen actually changes.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class DragObject : MonoBehaviour
{
    public AudioClip Anim_1, Anim_2;
    public AudioSource _audioSrc;

    Vector3 screenPoint, offset;
    Animator anim;
    bool _isCurtainOpen;
    public float minPosition = -3.3f,
        maxPosition = -2.64f;

    public void Awake()
    {
        anim = GetComponent<Animator>();
    }


    void OnMouseDown()
    {
        if (!Managers.Player.wc.numberTwo)
        {
            anim.enabled = false;
            this.screenPoint = Camera.main.WorldToScreenPoint(this.gameObject.transform.position);
            this.offset = gameObject.transform.position - Camera.main.ScreenToWorldPoint(
                              new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z));
        }
    }


    void OnMouseDrag()
    {
        if (!Managers.Player.wc.numberTwo)
        {
            _audioSrc.clip = Anim_1;

            Vector3 cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, this.screenPoint.z);

            Vector3 objPointPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + this.offset;


            // Only X follows the cursor. For example, a cursor point at -3.5 clamps to -3.3 and
            // one at -2.0 clamps to -2.64.
            Vector3 newObjPointPosition = new Vector3(Mathf.Clamp(objPointPosition.x, minPosition, maxPosition),

                transform.position.y, transform.position.z);

            transform.position = newObjPointPosition;
        }
    }

    public void OnMouseUp()
    {
        if (!Managers.Player.wc.numberTwo)
            anim.enabled = true;
    }

  
    public void OpenCurtain()
    {
        // Calling OpenCurtain when already open skips the sound and clip, but PlayAnim_1 below
        // still plays.
        if (!_isCurtainOpen)
        {
          
            Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
            Managers.Room.GlobalAudioSource.Play();

            anim.Play("zavesaOtvori");
        }

        PlayAnim_1();

        _isCurtainOpen = true;
    }

    public void CloseCurtain()
    {
        if (_isCurtainOpen)
        {
            Managers.Room.GlobalAudioSource.clip = Managers.Room.ShowerCurtainClose;
            Managers.Room.GlobalAudioSource.Play();

            anim.Play("zavesaZatvori");
        }

        _isCurtainOpen = false;
    }

    public void PlayAnim_1()
    {

        _audioSrc.clip = Anim_1;
        // Anim_1 plays at full volume and Anim_2 at half, each replacing whatever the shared
        // source was playing.
        _audioSrc.volume = 1f;
        _audioSrc.Play();
    }
    public void PlayAnim_2()
    {
        _audioSrc.clip = Anim_2;
        _audioSrc.volume = 0.5f;
        _audioSrc.Play();
    }
}
