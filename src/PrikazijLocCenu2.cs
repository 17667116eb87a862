/*
 * Each time the object is enabled, this refreshes prices through the Purchaser on the object named
 * "Ads". It then shows price strings 7 to 11 in five labels, like the six-label version for prices
 * 1 to 6.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrikazijLocCenu2 : MonoBehaviour {

    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject text5;


    public void OnEnable() {
        // Only outside the editor; in the editor the five labels keep their current text.
        if (!Application.isEditor) {
            Purchaser pur = GameObject.Find("Ads").GetComponent<Purchaser>();
            pur.OsveziCene();
            text1.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_7;
            text2.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_8;
            text3.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_9;
            text4.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_10;
            text5.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_11;
         }
       }
}
