/*
 * A tap on this object while the character is awake, outside the bedroom and kitchen, and with the
 * guitar closed plays a defending animation. Two seconds later it shows Grebe at a UI position
 * chosen by the room: the living room or the WC. In any other room it stays hidden.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HandTouch : MonoBehaviour
{
    public GameObject Grebe;

    void OnStart()
    {

    }
    public void OnMouseDown()
    {
        // !PlayGuitar.isOpen == true parses as (!isOpen) == true, meaning the guitar is not open.
        if (Managers.Player.isAwake && !Managers.Room.BedRoom.activeInHierarchy && !PlayGuitar.isOpen == true && !Managers.Room.Kitchen.activeInHierarchy)
        {
            StartCoroutine(GrebeStart(2f));
            Managers.Player.anim.Play("2_2_brani_se");
        }
    }

    IEnumerator GrebeStart(float time)
    {
        yield return new WaitForSeconds(time);
        if (Managers.Room.livingRoom.activeInHierarchy)
        {
            Grebe.SetActive(true);
            Grebe.GetComponent<RectTransform>().localPosition = new Vector3(-170, -280, 0);
        }
        else if (Managers.Room.WC.activeInHierarchy)
        {
            Grebe.SetActive(true);
            Grebe.GetComponent<RectTransform>().localPosition = new Vector3(-170, -260, 0);
        }
    }
}
