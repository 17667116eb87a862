/*
 * Each time the object is enabled, this asks the Purchaser component on the object named "Ads" to
 * run OsveziCene. It then fills six price labels from Purchaser's static price strings.
 */
using UnityEngine;
using UnityEngine.UI;

public class PrikazijLocCenu : MonoBehaviour {
    public GameObject text1;
    public GameObject text2;
    public GameObject text3;
    public GameObject text4;
    public GameObject text5;
    public GameObject text6;

    public void OnEnable() {
        // In the editor nothing is looked up, and the labels keep the text they already show.
        if (!Application.isEditor) {
            Purchaser pur = GameObject.Find("Ads").GetComponent<Purchaser>();
            pur.OsveziCene();
            // Each label object needs a Text component, and label N gets price string N, so the
            // order of the fields decides which price appears where.
            text1.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_1;
            text2.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_2;
            text3.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_3;
            text4.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_4;
            text5.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_5;
            text6.GetComponent<Text>().text = Purchaser.kProductIDNonConsumable_localPrice_6;
            }
       }
}
