/*
 * Translates the scene's UI labels from an XML resource. SetLanguage loads the TextAsset named by
 * its argument from Resources and parses it. It then copies the inner text of the first element
 * named word0, word1 and so on into the matching Text fields, giving every element of an array
 * field the same string. A few strings are also kept in static fields for other scripts, and the
 * download text is pushed to every object tagged CrossText. The labels authored in the scene stay
 * unchanged when "local_en" is asked for or the resource can't be parsed.
 */
using System;
using System.Xml;
using UnityEngine;
using UnityEngine.UI;

public class TextManager1 : MonoBehaviour
{

    /// <summary>
    /// Each Tooltip holds the English label for its field, and the number in each field name
    /// matches the wordN tag it is read from.
    /// </summary>
    [Tooltip("Continue")]
    public Text text0;//Continue to menu
    [Tooltip("You seem to like our app! Would you like to rate it?")]
    public Text text1;//Rate this app question
    /// <summary>
    /// Elements 0 to 2 are all written, so this array needs at least three entries, as do text3 and
    /// text9; the other array fields need two.
    /// </summary>
    [Tooltip("Yes")]
    public Text[] text2;//Yes
    [Tooltip("No")]
    public Text[] text3;//No - no thanks
    [Tooltip("Not now / Later")]
    public Text text4;//Not now / later
    [Tooltip("Exit")]
    public Text text5;//Exit
    [Tooltip("Library")]
    public Text[] text6;//Library
    [Tooltip("Artwork")]
    public Text[] text7;//Artwork
    [Tooltip("More Apps")]
    public Text text8;//More Apps
    [Tooltip("Share")]
    public Text[] text9;//Share
    [Tooltip("Filters")]
    public Text[] text15;//Filters
    [Tooltip("Stickers")]
    public Text[] text16;//Stickers
    [Tooltip("Effects")]
    public Text[] text17;//Effects
    [Tooltip("Save Copy")]
    public Text text18;//Save copy
    [Tooltip("Create New")]
    public Text text19;//Create new
    [Tooltip("Delete")]
    public Text[] text20;//Delete
    [Tooltip("Music")]
    public Text text22;//Music
    [Tooltip("Rate this app!")]
    public Text text23;//Rating
    [Tooltip("Like our page!")]
    public Text text24;//Like our page
    [Tooltip("Privacy policy")]
    public Text text25;//Privacy policy
    [Tooltip("Settings")]
    public Text text26;//Settings
    [Tooltip("Choose free option to unlock this picture")]
    public Text text27;//Choose free option
    [Tooltip("Watch video")]
    public Text text28;//Watch video
    [Tooltip("Like us on Facebook!")]
    public Text text29;//Like us on facebook
    [Tooltip("Share this app!")]
    public Text text30;//Share this app
    [Tooltip("Night mode")]
    public Text text36;//Night mode
    [Tooltip("Power saving")]
    public Text text37;//Power saving
    [Tooltip("Image Saved")]
    public Text text38;//image saved/downloaded confirmation
    [Tooltip("Help")]
    public Text text39;
    /// <summary>
    /// Static so other scripts can read translated strings without a reference to this component;
    /// SetLanguage fills freeText, downloadText and helpText, and inputFieldText is not set here.
    /// </summary>
    public static string inputFieldText;
    public static string freeText;
    public static string helpText;
    public static string downloadText;

    public Font hitchcock;



    // Use this for initialization
    void Start()
    {

    }

    void SetLanguage(string lng)
    {
        // The scene's own labels are kept for this key, so no resource is loaded.
        if (lng == "local_en")
        {
            return;
        }

        TextAsset sample = (TextAsset)Resources.Load(lng);
        XmlDocument everything = new XmlDocument();
        // A null resolver stops the parser from fetching external DTDs or entities.
        everything.XmlResolver = null;
        // sample.text is read inside the try, so a missing resource (null sample) is caught here
        // along with malformed XML, logged, and every label is left unchanged.
        try
        {
            everything.LoadXml(sample.text);
        }
        catch (Exception e)
        {
            Debug.Log(e);
            return;
        }

        // Each lookup takes the first matching element; if a tag is absent, Item(0) is null and
        // the NullReferenceException escapes, leaving the labels set before it already translated.
        text0.text = everything.GetElementsByTagName("word0").Item(0).InnerText;
        text1.text = everything.GetElementsByTagName("word1").Item(0).InnerText;
        text2[0].text = everything.GetElementsByTagName("word2").Item(0).InnerText;
        text2[1].text = everything.GetElementsByTagName("word2").Item(0).InnerText;
        text2[2].text = everything.GetElementsByTagName("word2").Item(0).InnerText;
        text3[0].text = everything.GetElementsByTagName("word3").Item(0).InnerText;
        text3[1].text = everything.GetElementsByTagName("word3").Item(0).InnerText;
        text3[2].text = everything.GetElementsByTagName("word3").Item(0).InnerText;
        text4.text = everything.GetElementsByTagName("word4").Item(0).InnerText;
        text5.text = everything.GetElementsByTagName("word5").Item(0).InnerText;
        text6[0].text = everything.GetElementsByTagName("word6").Item(0).InnerText;
        text6[1].text = everything.GetElementsByTagName("word6").Item(0).InnerText;
        text7[0].text = everything.GetElementsByTagName("word7").Item(0).InnerText;
        text7[1].text = everything.GetElementsByTagName("word7").Item(0).InnerText;
        text8.text = everything.GetElementsByTagName("word8").Item(0).InnerText;
        text9[0].text = everything.GetElementsByTagName("word9").Item(0).InnerText;
        text9[1].text = everything.GetElementsByTagName("word9").Item(0).InnerText;
        text9[2].text = everything.GetElementsByTagName("word9").Item(0).InnerText;

        text15[0].text = everything.GetElementsByTagName("word15").Item(0).InnerText;
        text15[1].text = everything.GetElementsByTagName("word15").Item(0).InnerText;
        text16[0].text = everything.GetElementsByTagName("word16").Item(0).InnerText;
        text16[1].text = everything.GetElementsByTagName("word16").Item(0).InnerText;
        text17[0].text = everything.GetElementsByTagName("word17").Item(0).InnerText;
        text17[1].text = everything.GetElementsByTagName("word17").Item(0).InnerText;
        text18.text = everything.GetElementsByTagName("word18").Item(0).InnerText;
        text19.text = everything.GetElementsByTagName("word19").Item(0).InnerText;
        text20[0].text = everything.GetElementsByTagName("word20").Item(0).InnerText;
        text20[1].text = everything.GetElementsByTagName("word20").Item(0).InnerText;
        text22.text = everything.GetElementsByTagName("word22").Item(0).InnerText;
        text23.text = everything.GetElementsByTagName("word23").Item(0).InnerText;
        text24.text = everything.GetElementsByTagName("word24").Item(0).InnerText;
        text25.text = everything.GetElementsByTagName("word25").Item(0).InnerText;
        text26.text = everything.GetElementsByTagName("word26").Item(0).InnerText;
        text27.text = everything.GetElementsByTagName("word27").Item(0).InnerText;
        text28.text = everything.GetElementsByTagName("word28").Item(0).InnerText;
        text29.text = everything.GetElementsByTagName("word29").Item(0).InnerText;
        text30.text = everything.GetElementsByTagName("word30").Item(0).InnerText;
        // word32 and word34 only go to static fields here, and tags such as word10 to word14 are
        // never read.
        freeText = everything.GetElementsByTagName("word32").Item(0).InnerText;
        downloadText = everything.GetElementsByTagName("word34").Item(0).InnerText;
        // Only active objects with this tag are found, and each must carry a Text component.
        foreach (GameObject go in GameObject.FindGameObjectsWithTag("CrossText"))
        {
            go.GetComponent<Text>().text = downloadText;
        }
        text36.text = everything.GetElementsByTagName("word36").Item(0).InnerText;
        text37.text = everything.GetElementsByTagName("word37").Item(0).InnerText;
        text38.text = everything.GetElementsByTagName("word38").Item(0).InnerText;
        // Kept both in the label and in the static helpText.
        string helpString = everything.GetElementsByTagName("word39").Item(0).InnerText;
        text39.text = helpString;
        helpText = helpString;
    }
}
