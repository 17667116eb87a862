using UnityEngine;
using System.IO;

/// <summary>
/// The colouring screen's controller. Painter and the colour slider read its statics: the colour in
/// use, the picture open, whether painting is on, and where the picture and the top spiral sit. It
/// holds the screen's menus and audio, and the parent of the saved artwork: one child per saved
/// picture, named after its file, which Painter looks up when a picture is opened.
/// </summary>
public class MainColoringScript : MonoBehaviour
{
    public static MainColoringScript Instance;
    public static Color colorToUse = Color.white;
    public static int picBeingUsed;
    // Painting is off until a picture is open (Painter.EnablePainting).
    public static bool gameOn;
    public static bool nebrojreklame;
    public static Vector2 spiralAnchor = new Vector2(0f, -50f);
    public static Vector2 spiralSizeDelta = new Vector2(1000f, 100f);
    // The picture sits this high and this big in front of the camera at orthographic size 7.
    public static float quadYOffset = 0.7f;
    public static float quadScale = 10f;

    public bool saveCopy;
    public bool continueOn;
    public int editID;
    public Transform artworkgParent;
    public GameObject selectPictureMenu;
    public GameObject navigationMenu;
    public GameObject coloringMenu;
    public GameObject artwork;
    public GameObject imageSelectWindow;
    public AudioSource effectsAudioSource;
    public AudioClip paintAudio;
    public AudioClip clickAudio;

    void Awake()
    {
        Instance = this;
        gameOn = false;
        // Saved work is kept as "<ID>coloringPictureedit<n>.png" in persistentDataPath.
        foreach (string file in Directory.GetFiles(Application.persistentDataPath, "*coloringPictureedit*.png"))
        {
            new GameObject(Path.GetFileNameWithoutExtension(file)).transform.SetParent(artworkgParent, false);
        }
    }

    void Update()
    {
        // Escape leaves the open picture, or from the picture selection goes back to the house.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (coloringMenu.activeSelf)
            {
                Back();
            }
            else
            {
                Application.LoadLevel(9);
            }
        }
    }

    /// <summary>
    /// Leaves the open picture: saves it under the name Painter reads, the picture's ID,
    /// "coloringPictureedit", editID and ".png" (a new editID when it is a copy, continueOn false),
    /// adds its artwork child and shows the picture selection.
    /// </summary>
    public void Back()
    {
        gameOn = false;
        if (!continueOn)
        {
            editID = 0;
            while (File.Exists(Application.persistentDataPath + "/" + picBeingUsed + "coloringPictureedit" + editID + ".png")) editID++;
            continueOn = true;
        }
        string name = picBeingUsed + "coloringPictureedit" + editID;
        File.WriteAllBytes(Application.persistentDataPath + "/" + name + ".png", Painter.baseTex.EncodeToPNG());
        if (artworkgParent.Find(name) == null)
        {
            new GameObject(name).transform.SetParent(artworkgParent, false);
        }
        FindObjectOfType<Painter>().Quad.SetActive(false);
        coloringMenu.SetActive(false);
        selectPictureMenu.SetActive(true);
        navigationMenu.SetActive(true);
    }

    public void _PaintAudio()
    {
        effectsAudioSource.PlayOneShot(paintAudio);
    }

    public void _ClickAudio()
    {
        effectsAudioSource.PlayOneShot(clickAudio);
    }
}
