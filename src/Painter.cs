/*
 * Runs the painting screen. It loads a picture, either copied from a built-in set (IDs 0 to 3) or
 * read from a downloadable asset bundle kept under persistentDataPath, and pushes its brightness
 * down into a few coarse bands. It then shares the pixels, a grayscale copy and per-pixel masks
 * through static fields that the drawing and flood-fill extension methods read. Selecting or
 * continuing a picture lays any saved edit PNG over the prepared texture, seeds the undo stack,
 * switches menus and, two frames later, sets MainColoringScript.gameOn. Update then turns
 * one-finger presses, drags and releases into the current tool's action, and two-finger gestures
 * into zoom and pan. Tool setters and the color and pattern selectors change the palette layout,
 * particle effect and sounds; a start-up coroutine compares the bundle's stored version with a
 * version number fetched from the web.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.IO;
using System;

public class Painter : MonoBehaviour
{
    #region Public variables
    /// <summary>
    /// The one texture that every tool paints into and the quad displays. It is static, so the
    /// Texture2D extension methods, UndoRedoControl and other scripts reach the same object. Each
    /// selection or continue replaces it with a fresh copy.
    /// </summary>
    public static Texture2D baseTex;
    /// <summary>
    /// Its anchored position and size are copied from MainColoringScript each time a picture is
    /// prepared.
    /// </summary>
    public RectTransform spiralaTop;
    /// <summary>
    /// Particle effect that marks the chosen color. Its scale follows the camera zoom through
    /// colorEffectScaleFactor, and SelectColor re-parents it under the chosen marker for the bucket
    /// and spray tools.
    /// </summary>
    public ParticleSystem colorEffect;
    public AudioClip bucketClick;
    public AudioClip brushPaint;
    public AudioClip markerClick;
    public AudioClip markerPainting;
    public AudioClip sprayClick;
    public AudioClip sprayPaint;
    public AudioSource paintingAsrc;
    /// <summary>
    /// Clip looped on paintingAsrc while a brush, marker or spray stroke is held. Every tool setter
    /// assigns it, so it always matches the last tool picked.
    /// </summary>
    private AudioClip audioToUseForPaint;
    [Header("Undo-Redo")]
    AsyncOperation saveimage;
    [Header("Tools Icons")]
    public Image bucketIcon;
    public Image sprayIcon;
    public Image markerIcon;
    public Image brushIcon;
    public Image textureIcon;
    public Image ereaserIcon;
    public GameObject bottomPanel;
    public GameObject texBottomPanel;
    [Header("Tools sprites")]
    public Sprite[] markerSprites;
    public Sprite[] bucketSprites;
    public Sprite[] spraySprites;
    public Sprite[] brushSprites;
    /// <summary>
    /// Start replaces this with 100 random opaque colors. palleteColors[i] is the color behind
    /// markers[i], so markers must hold at least 100 entries or Start throws.
    /// </summary>
    public Color[] palleteColors;
    public Image[] markers;
    [Header("Patterns")]
    public Texture2D[] patterns;
    public Transform[] patternButtons;
    private Vector2 dragStart;
    private Vector2 dragEnd;

    /// <summary>
    /// Copied into Drawing.NumSamples at the start of every brush, marker, spray and eraser call.
    /// </summary>
    public Samples AntiAlias;
    private int tool2 = 1;
    /// <summary>
    /// Chooses what Update does. Brush, marker and spray act on press and drag; bucket, texture and
    /// eraser act only on release.
    /// </summary>
    public Tool tool;
    /// <summary>
    /// Supplies width and hardness for brush, marker and eraser lines. Spray does not use it.
    /// </summary>
    public BrushTool brush;
    /// <summary>
    /// Shows baseTex. Update only paints where a raycast hits a collider tagged "Img", and it reads
    /// the hit's textureCoord.
    /// </summary>
    public GameObject Quad;

    /// <summary>
    /// Sized height by width when a picture loads and indexed [y, x], like grayscales2.
    /// </summary>
    public static bool[,] isPixelPainted;
    /// <summary>
    /// Same shape as isPixelPainted. A marker press replaces it with an empty array, so anything
    /// marked in it lasts only one marker stroke.
    /// </summary>
    public static bool[,] isrecentlyPainted;
    /// <summary>
    /// The quantized pixels in GetPixels order, row by row from the bottom. It is taken before any
    /// saved edit is laid over the texture, so it keeps the bare line art.
    /// </summary>
    public static Color[] originalPixelsForFlood;

    /// <summary>
    /// Luminance of each quantized pixel, in the same order as originalPixelsForFlood. grayscales2
    /// is the same data reshaped to [y, x] by toRectangular.
    /// </summary>
    public static float[] grayscales;
    public static float[,] grayscales2;

    /// <summary>
    /// Flat width*height mask created at each brush press. paintableArea2 is its [y, x] copy, built
    /// right after GetDrawableArea runs.
    /// </summary>
    public static bool[] paintableArea;
    public static bool[,] paintableArea2;

    /// <summary>
    /// Cleared at every qualifying press and read at release. An undo step is pushed only if
    /// something set it to true in between.
    /// </summary>
    public static bool changesMade;
    AssetScript assetScr;
    #endregion
    #region
    /// <summary>
    /// Pixel where the current stroke began. Vector2.zero means "no stroke", so a press landing
    /// exactly on pixel (0, 0) cannot start one.
    /// </summary>
    private Vector2 start = Vector2.zero;
    private Vector2 end = Vector2.zero;
    /// <summary>
    /// The previous frame's end point, copied at the bottom of Update and passed to the paint
    /// methods as the segment's other end.
    /// </summary>
    private Vector2 predrag = Vector2.zero;
    /// <summary>
    /// Touches count only inside the band between these heights, fixed once in Start. Example: with
    /// Screen.height 1000, y must be above 200 and below 900.
    /// </summary>
    float topScrLimit;
    float botScrLimit;
    /// <summary>
    /// Static, so one loaded pack is shared by every Painter and kept across selections. It is
    /// released only after a new pack has been written to disk.
    /// </summary>
    static AssetBundle bundle;
    #endregion
    /// <summary>
    /// Set when the load step has to start a download. While it is true, the selection coroutines
    /// skip all picture setup.
    /// </summary>
    bool isDownloading=false;

    Texture2D tmpTex;
    /// <summary>
    /// Set by DownloadAssetBundle on success, failure and timeout alike. The selection coroutines
    /// wait on it after starting a download.
    /// </summary>
    bool finishedUpdating=false;
    bool wasThereConnectionAtStart=false;

    private Vector2 preDrag;
    private Texture2D fillPattern;
    /// <summary>
    /// Static flag set just before a bucket, pattern or eraser fill. While it is true, bucket and
    /// eraser releases do nothing.
    /// </summary>
    public static bool doingFloodFill;
    /// <summary>
    /// True while a camera snap-back runs, so CheckIfCameraNeedsScaling cannot start a second one.
    /// </summary>
    bool called = false;
    bool neSkidajIsti;
    /// <summary>
    /// Builds a random palette, fixes the touch band and particle scale factor, finds the
    /// AssetScript that holds the built-in images, and starts the bundle version check.
    /// </summary>
    void Start()
    {
        PlayerPrefs.Save();
        palleteColors = new Color[100];
        for (int i = 0; i < palleteColors.Length; i++)
        {
            // Random.ColorHSV gives a random color. Alpha is forced to 1 in the palette entry, and
            // the same color tints the first child of the matching marker.
            Color tmpColor = UnityEngine.Random.ColorHSV(); 
            palleteColors[i] = tmpColor;
            palleteColors[i].a = 1f;
            markers[i].transform.GetChild(0).GetComponent<Image>().color = tmpColor;
        }

        topScrLimit = Screen.height * 0.9f;
        botScrLimit = Screen.height * 0.2f;
        // At the default orthographic size of 7 this makes the effect's scale exactly 1; after
        // zooming to 3.5 it becomes 0.5.
        colorEffectScaleFactor = 1f / 7f;
        assetScr = FindObjectOfType<AssetScript>();

        // This coroutine hides the download markers if a local pack can be read. It then sets
        // isBundleOutdated and wasThereConnectionAtStart from the web version check.
        StartCoroutine(_GetCurrentVersionFromWWW());
    }
    #region Image Select

    /// <summary>
    /// ovde odredjujemo koja ce se slika ucitati. isoravamo initial stanje umalovanike i azuriramo sve potrebne promenljive i textove pa onda 
    /// cooutina nastavlja.
    /// </summary>
    /// <param name="ID"> Id od slike koja se izabere</param>
    public void SelectImg(int ID)
    {
        // Undo actions are dropped first. The coroutine adds the new picture's initial stack only
        // once the picture is fully prepared.
        UndoRedoControl.ClearActions();
        StartCoroutine(_SelectImg(ID));
    }

    /// <summary>
    /// Waits 0.1 s. It then shows or hides the first three download and network-error markers,
    /// based on whether a pack is already loaded and on the error state of a read of the local pack
    /// file.
    /// </summary>
    IEnumerator _UnlockSlike()
    {
        yield return new WaitForSeconds(0.1f);
        WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/Assets/talkingassetbundle");
        if (bundle != null)
        {
            SlikaDownload1.SetActive(false);
            SlikaDownload2.SetActive(false);
            SlikaDownload3.SetActive(false);
            Debug.Log("bundle != null");
        }
        else if (tmpwww.error != null)
        {
            NetworkError1.SetActive(true);
            NetworkError2.SetActive(true);
            NetworkError3.SetActive(true);
            Debug.Log("Nema internet");
        }
        else if (tmpwww.error == null)
        {
            NetworkError1.SetActive(false);
            NetworkError2.SetActive(false);
            NetworkError3.SetActive(false);
            Debug.Log("Ima internet");
        }
        else if (!isBundleOutdated)
        {
           SlikaDownload1.SetActive(false);
            SlikaDownload2.SetActive(false);
            SlikaDownload3.SetActive(false);
            Debug.Log("!isBundleOutdated");
        }
        else if (bundle == null)
        {
            SlikaDownload1.SetActive(true);
            SlikaDownload2.SetActive(true);
            SlikaDownload3.SetActive(true);
            Debug.Log("bundle == null");
        }
        else if (isBundleOutdated )
        {
          SlikaDownload1.SetActive(true);
            SlikaDownload2.SetActive(true);
            SlikaDownload3.SetActive(true);
            Debug.Log("isBundleOutdated");
        }
        else
        {
            Debug.Log("! else !");
        }
    }

    public void UnlockSlike()
    {
         
    }
    /// <summary>
    /// Loads picture ID, prepares its quantized pixels and masks, restores a saved edit if one
    /// exists, then opens the coloring menu and enables painting.
    /// </summary>
    IEnumerator _SelectImg(int ID)
    {
        Debug.Log(ID+"KojIDE");
        // Reset on every call, so a download started by an earlier selection does not block this
        // one.
        isDownloading = false;
        // Example: ID 5 loads the pack asset named "5"; ID 2 copies assetScr.imageSet[2] with
        // Instantiate, so painting never alters the built-in asset.
        if (ID > 3)
        {
            // With an outdated pack, the download runs first and MainColoringScript.nebrojreklame
            // is set true. This coroutine then waits on finishedUpdating, and the download's
            // success path sets nebrojreklame back to false.
            if (isBundleOutdated)
            {
                Debug.Log("bundle is outdated, download required");
                finishedUpdating = false;
                StartCoroutine(DownloadAssetBundle());
                MainColoringScript.nebrojreklame = true;
                yield return new WaitUntil(() => finishedUpdating);
            }
            else
            {
                if (!wasThereConnectionAtStart)
                {
                    MainColoringScript.nebrojreklame = false;
                    Debug.LogWarning("nije imala koneckicja na startu pa pretpostavljamo da je bundleUpToDate");
                }
                else
                {
                    Debug.Log("bundle is up to date");
                }
            }
            // When no pack is loaded, the local file is read. If it cannot be read, a download
            // starts and isDownloading makes this call skip all setup below.
            if (bundle == null)
            {
                WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/Assets/talkingassetbundle");
                yield return tmpwww;
                if (tmpwww.error == null)
                {
                    bundle = tmpwww.assetBundle;
                    Debug.Log("assetBundle found in local file system and was loaded");
                    baseTex = new Texture2D(1024,1024);
                    baseTex = bundle.LoadAsset<Texture2D>("" + ID);
                }
                else
                {
                    Debug.Log("assetBundle download required");
                    isDownloading = true;
                    StartCoroutine(DownloadAssetBundle());
                }
            }
            else
            {
                Debug.Log("assetBundle is already loaded");
               baseTex = new Texture2D(1024,1024);
                baseTex = bundle.LoadAsset<Texture2D>("" + ID);
                Debug.Log("got here");
            }
        }
        else
        {
            baseTex = Instantiate(assetScr.imageSet[ID]);
        }

        Debug.Log("is downloading : " + isDownloading);
        // Setup runs only if the load step started no download. The ID 0 to 3 branch and the pack
        // branch below repeat the same preparation.
        if (!isDownloading)
        {
            
            if(ID <= 3)
            {
                Debug.Log(ID + "ANEOVDE");
                spiralaTop.anchoredPosition = MainColoringScript.spiralAnchor;
                spiralaTop.sizeDelta = MainColoringScript.spiralSizeDelta;
                // Both masks are indexed [y, x], like grayscales2.
                isPixelPainted = new bool[baseTex.height, baseTex.width];
                isrecentlyPainted = new bool[baseTex.height, baseTex.width];

                float H = 0f;
                float S = 0f;
                float V = 0f;

                originalPixelsForFlood = baseTex.GetPixels();

                grayscales = new float[baseTex.width * baseTex.height];

                // Brightness (V in HSV) is pushed down into coarse bands while hue and saturation
                // stay: 0.85 becomes 0.7, 0.75 becomes 0.6, 0.65 becomes 0.5, 0.55 becomes 0.4,
                // any value from 0.1 up to 0.5 becomes 0.1, below 0.1 becomes 0, and 0.9 or more
                // is kept. Example: a light gray at V 0.95 is unchanged, while a mid gray at V 0.3
                // drops to 0.1.
                for (int i = 0; i < originalPixelsForFlood.Length; i++)
                {
                    Color.RGBToHSV(originalPixelsForFlood[i], out H, out S, out V);
                    if (V < 0.9f && V >= 0.8f)
                    {
                        V = 0.7f;
                    }
                    else if (V < 0.8f && V >= 0.7f)
                    {
                        V = 0.6f;
                    }
                    else if (V < 0.7f && V >= 0.6f)
                    {
                        V = 0.5f;
                    }
                    else if (V < 0.6f && V >= 0.5f)
                    {
                        V = 0.4f;
                    }
                    else if (V < 0.5f && V >= 0.1f)
                    {
                        V = 0.1f;
                    }
                    else if (V < 0.1f)
                    {
                        V = 0f;
                    }

                    Color quantized = Color.HSVToRGB(H, S, V);
                    originalPixelsForFlood[i] = quantized;
                    // The grayscale comes from the quantized color, so it sees the same banded
                    // brightness as the displayed picture.
                    grayscales[i] = GetGrayscale(quantized);

                }

                // Writing the quantized pixels back makes the shown texture and
                // originalPixelsForFlood hold the same colors before any saved edit is applied.
                baseTex.SetPixels(originalPixelsForFlood);
                baseTex.Apply();

                // Unless a copy is being saved, the first child of artworkgParent whose name
                // starts with the ID plus "coloringPictureedit" names a saved PNG in
                // persistentDataPath. Example: ID 2 matches "2coloringPictureedit0", but ID 1 does
                // not match "12coloringPictureedit0".
                if (!MainColoringScript.Instance.saveCopy)
                {
                    for (int i = 0; i < MainColoringScript.Instance.artworkgParent.childCount; ++i)
                    {
                        if (MainColoringScript.Instance.artworkgParent.GetChild(i).name.StartsWith(ID + "coloringPictureedit"))
                        {
                            WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/" + MainColoringScript.Instance.artworkgParent.GetChild(i).name + ".png");
                            yield return tmpwww;
                            if (tmpwww.error == null)
                            {
                                // Files of 6500 bytes or fewer are ignored. A larger one replaces
                                // every pixel, so its pixel count must equal baseTex's for
                                // SetPixels to accept it; the loop stops at the first file
                                // applied.
                                if (tmpwww.bytes.Length > 6500)
                                {
                                    baseTex.SetPixels(tmpwww.texture.GetPixels());
                                    baseTex.Apply();
                                    break;
                                }
                            }
                        }
                    }
                }
                Quad.SetActive(true);
                Debug.Log(""+baseTex.width);

                Quad.GetComponent<MeshRenderer>().material.mainTexture = baseTex;

                // Row-major GetPixels order with width columns gives [y, x], with y counted from
                // the bottom. This matches the pixel coordinates that Update derives from
                // textureCoord.
                grayscales2 = toRectangular(grayscales, baseTex.width);

                MainColoringScript.Instance.selectPictureMenu.SetActive(false);
                MainColoringScript.Instance.navigationMenu.SetActive(false);
                MainColoringScript.Instance.coloringMenu.SetActive(true);

                // SetBucket runs before SelectColor, so the particle effect is already set up for
                // the bucket when SelectColor(30) moves it under marker 30. That call also
                // replaces the colorToUse assigned on the next line.
                SetBucket();
                MainColoringScript.colorToUse = palleteColors[0];
                MainColoringScript.picBeingUsed = ID;

                MainColoringScript.Instance.saveCopy = false;
                MainColoringScript.Instance.continueOn = true;

                Quad.SetActive(true);
                colorEffect.gameObject.SetActive(true);

                // Painting turns on two frames later, so no touch is handled while the menus are
                // switching.
                StartCoroutine(EnablePainting());

                // Every load resets the quad and the camera to the same place and zoom, so the
                // touch-band and snap-back limits apply from a known state.
                Quad.transform.position = new Vector3(0f, MainColoringScript.quadYOffset, -12f);
                Quad.transform.localScale = new Vector3(MainColoringScript.quadScale, MainColoringScript.quadScale, 1f);
                Camera.main.orthographicSize = 7f;
                Camera.main.transform.position = new Vector3(0f, 0f, -20f);

                // The undo stack is seeded only after any saved PNG has been applied, so its first
                // entry is the restored picture.
                UndoRedoControl.AddInitialStack(baseTex);

                // These calls need at least 31 markers and palette colors, and at least 11
                // patterns and pattern buttons.
                SelectColor(30);
                SelectTexture(10);

                // Outside the editor the ID is reported through a method on the current Android
                // activity, which requires running in an Android player.
                if (!Application.isEditor)
                {
                    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("callFlurry", "ImageSelected***" + ID);
                        }
                    }
                }

            }
         else
         {
            Debug.Log(ID+"BROJIID");
            Debug.Log(ID + "ZastoOvde");
            // The pack branch prepares the picture only when a pack is loaded. Without one, it
            // logs and sets MainColoringScript.nebrojreklame.
            if (bundle != null)
            {
                
                spiralaTop.anchoredPosition = MainColoringScript.spiralAnchor;
                spiralaTop.sizeDelta = MainColoringScript.spiralSizeDelta;

                isPixelPainted = new bool[baseTex.height, baseTex.width];
                isrecentlyPainted = new bool[baseTex.height, baseTex.width];

                float H = 0f;
                float S = 0f;
                float V = 0f;

                originalPixelsForFlood = baseTex.GetPixels();

                grayscales = new float[baseTex.width * baseTex.height];

                for (int i = 0; i < originalPixelsForFlood.Length; i++)
                {
                    Color.RGBToHSV(originalPixelsForFlood[i], out H, out S, out V);
                    if (V < 0.9f && V >= 0.8f)
                    {
                        V = 0.7f;
                    }
                    else if (V < 0.8f && V >= 0.7f)
                    {
                        V = 0.6f;
                    }
                    else if (V < 0.7f && V >= 0.6f)
                    {
                        V = 0.5f;
                    }
                    else if (V < 0.6f && V >= 0.5f)
                    {
                        V = 0.4f;
                    }
                    else if (V < 0.5f && V >= 0.1f)
                    {
                        V = 0.1f;
                    }
                    else if (V < 0.1f)
                    {
                        V = 0f;
                    }

                    Color quantized = Color.HSVToRGB(H, S, V);
                    originalPixelsForFlood[i] = quantized;
                    grayscales[i] = GetGrayscale(quantized);

                }

                baseTex.SetPixels(originalPixelsForFlood);
                baseTex.Apply();

                if (!MainColoringScript.Instance.saveCopy)
                {
                    for (int i = 0; i < MainColoringScript.Instance.artworkgParent.childCount; ++i)
                    {
                        if (MainColoringScript.Instance.artworkgParent.GetChild(i).name.StartsWith(ID + "coloringPictureedit"))
                        {
                            WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/" + MainColoringScript.Instance.artworkgParent.GetChild(i).name + ".png");
                            yield return tmpwww;
                            if (tmpwww.error == null)
                            {
                                if (tmpwww.bytes.Length > 6500)
                                {
                                    baseTex.SetPixels(tmpwww.texture.GetPixels());
                                    baseTex.Apply();
                                    break;
                                }
                            }
                        }
                    }
                }
                Quad.SetActive(true);
                Debug.Log("" + baseTex.width);

                Quad.GetComponent<MeshRenderer>().material.mainTexture = baseTex;

                grayscales2 = toRectangular(grayscales, baseTex.width);

                MainColoringScript.Instance.selectPictureMenu.SetActive(false);
                MainColoringScript.Instance.navigationMenu.SetActive(false);
                MainColoringScript.Instance.coloringMenu.SetActive(true);

                SetBucket();
                MainColoringScript.colorToUse = palleteColors[0];
                MainColoringScript.picBeingUsed = ID;

                MainColoringScript.Instance.saveCopy = false;
                MainColoringScript.Instance.continueOn = true;

                Quad.SetActive(true);
                colorEffect.gameObject.SetActive(true);

                StartCoroutine(EnablePainting());

                Quad.transform.position = new Vector3(0f, MainColoringScript.quadYOffset, -12f);
                Quad.transform.localScale = new Vector3(MainColoringScript.quadScale, MainColoringScript.quadScale, 1f);
                Camera.main.orthographicSize = 7f;
                Camera.main.transform.position = new Vector3(0f, 0f, -20f);

                UndoRedoControl.AddInitialStack(baseTex);

                SelectColor(30);
                SelectTexture(10);

                if (!Application.isEditor)
                {
                    using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                    {
                        using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                        {
                            obj_Activity.Call("callFlurry", "ImageSelected***" + ID);
                        }
                    }
                }
            }else {
                Debug.Log("NEMABUNDLE");
                MainColoringScript.nebrojreklame = true;
            }
            }
        }
    }

    #endregion

    #region Continue Image

    /// <summary>
    /// Reopens a picture for more editing. _editID picks the saved PNG; _saveCopy and _createNew
    /// choose between editing in place, starting a copy of a saved edit, or starting a copy from
    /// the bare picture.
    /// </summary>
    public void Continue(int ID, int _editID, bool _saveCopy, bool _createNew = false)
    {
        UndoRedoControl.ClearActions();
        StartCoroutine(_Continue(ID, _editID, _saveCopy, _createNew));
    }

    IEnumerator _Continue(int ID, int _editID, bool _saveCopy, bool _createNew = false)
    {
        MainColoringScript.Instance.saveCopy = _saveCopy;
        MainColoringScript.picBeingUsed = ID;
        MainColoringScript.Instance.editID = _editID;

        spiralaTop.anchoredPosition = MainColoringScript.spiralAnchor;
        spiralaTop.sizeDelta = MainColoringScript.spiralSizeDelta;

        // The tool is set here before any waiting; SetBucket, called later, sets it again and
        // builds the bucket UI.
        tool = Tool.Bucket;

        isDownloading = false;
        // Loads the picture the same way as _SelectImg, except that an outdated-pack download here
        // does not change MainColoringScript.nebrojreklame.
        if (ID > 3)
        {
            if (isBundleOutdated)
            {
                Debug.Log("bundle is outdated, download required");
                finishedUpdating = false;
                StartCoroutine(DownloadAssetBundle());

                yield return new WaitUntil(() => finishedUpdating);
            }
            else
            {
                if (!wasThereConnectionAtStart)
                {
                    Debug.LogWarning("nije imala koneckicja na startu pa pretpostavljamo da je bundleUpToDate");
                }
                else
                {
                    Debug.Log("bundle is up to date");
                }
            }
            if (bundle == null)
            {
                WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/Assets/talkingassetbundle");
                yield return tmpwww;
                if (tmpwww.error == null)
                {
                    bundle = tmpwww.assetBundle;
                    Debug.Log("assetBundle found in local file system and was loaded");
                  baseTex  = new Texture2D(1024,1024);
                    baseTex = bundle.LoadAsset<Texture2D>("" + ID);
                }
                else
                {
                    Debug.Log("assetBundle download required");
                    isDownloading = true;
                    StartCoroutine(DownloadAssetBundle());
                }
            }
            else
            {
                Debug.Log("assetBundle is already loaded");
                baseTex = new Texture2D(1024,1024);
                baseTex = bundle.LoadAsset<Texture2D>("" + ID);
            }
        }
        else
        {
            baseTex = Instantiate(assetScr.imageSet[ID]);
        }
        if (!isDownloading)
        {
            isPixelPainted = new bool[baseTex.height, baseTex.width];
            isrecentlyPainted = new bool[baseTex.height, baseTex.width];
            float H = 0f;
            float S = 0f;
            float V = 0f;

            originalPixelsForFlood = baseTex.GetPixels();

            grayscales = new float[baseTex.width * baseTex.height];

            for (int i = 0; i < originalPixelsForFlood.Length; i++)
            {

                Color.RGBToHSV(originalPixelsForFlood[i], out H, out S, out V);
                if (V < 0.9f && V >= 0.8f)
                {
                    V = 0.7f;
                }
                else if (V < 0.8f && V >= 0.7f)
                {
                    V = 0.6f;
                }
                else if (V < 0.7f && V >= 0.6f)
                {
                    V = 0.5f;
                }
                else if (V < 0.6f && V >= 0.5f)
                {
                    V = 0.4f;
                }
                else if (V < 0.5f && V >= 0.1f)
                {
                    V = 0.1f;
                }
                else if (V < 0.1f)
                {
                    V = 0f;
                }

                Color quantized = Color.HSVToRGB(H, S, V);
                originalPixelsForFlood[i] = quantized;
                grayscales[i] = GetGrayscale(quantized);
            }

            baseTex.SetPixels(originalPixelsForFlood);
            baseTex.Apply();

            // Three cases. Without _saveCopy, edit file _editID is loaded and continueOn becomes
            // true. With _saveCopy but not _createNew, the same file is loaded but continueOn
            // becomes false. With both flags set, the bare quantized picture is kept. Example: ID
            // 4 with _editID 2 reads "4coloringPictureedit2.png".
            if (!_saveCopy)
            {
                WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/" + ID + "coloringPictureedit" + _editID + ".png");

                yield return tmpwww;

                if (tmpwww.error == null)
                {
                    if (tmpwww.bytes.Length > 6500)
                    {
                        baseTex.SetPixels(tmpwww.texture.GetPixels());
                        baseTex.Apply();
                    }
                }

                MainColoringScript.Instance.continueOn = true;
                Debug.Log("continue");
            }
            else if (_saveCopy)
            {
                if (!_createNew)
                {
                    WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/" + ID + "coloringPictureedit" + _editID + ".png");

                    yield return tmpwww;

                    if (tmpwww.error == null)
                    {
                        if (tmpwww.bytes.Length > 6500)
                        {
                            baseTex.SetPixels(tmpwww.texture.GetPixels());
                            baseTex.Apply();
                        }
                    }

                    Debug.Log("create New");
                }

                Debug.Log("save copy");
                MainColoringScript.Instance.continueOn = false;
            }

            Quad.SetActive(true);
            Debug.Log(""+baseTex.width);
            Quad.GetComponent<MeshRenderer>().material.mainTexture = baseTex;

            Quad.transform.position = new Vector3(0f, MainColoringScript.quadYOffset, -12f);
            Quad.transform.localScale = new Vector3(MainColoringScript.quadScale, MainColoringScript.quadScale, 1f);
            Camera.main.orthographicSize = 7f;
            Camera.main.transform.position = new Vector3(0f, 0f, -20f);

            grayscales2 = toRectangular(grayscales, baseTex.width);

            MainColoringScript.colorToUse = palleteColors[0];

            // Besides the menus that _SelectImg closes, this path also hides the artwork gallery
            // and the image select window.
            MainColoringScript.Instance.artwork.SetActive(false);
            MainColoringScript.Instance.imageSelectWindow.SetActive(false);
            MainColoringScript.Instance.selectPictureMenu.SetActive(false);
            MainColoringScript.Instance.navigationMenu.SetActive(false);
            MainColoringScript.Instance.coloringMenu.SetActive(true);

            SetBucket();

            Quad.SetActive(true);
            colorEffect.gameObject.SetActive(true);

            StartCoroutine(EnablePainting());

            UndoRedoControl.AddInitialStack(baseTex);

            SelectColor(30);
            SelectTexture(10);

            if (!Application.isEditor)
            {
                using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
                {
                    using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                    {
                        obj_Activity.Call("callFlurry", "ImageSelected***" + ID);
                    }
                }
            }
        }
    }

    #endregion

    /// <summary>
    /// Sets MainColoringScript.gameOn only after two frames have ended; until then Update ignores
    /// all input.
    /// </summary>
    public IEnumerator EnablePainting()
    {
        yield return new WaitForEndOfFrame();
        yield return new WaitForEndOfFrame();
        MainColoringScript.gameOn = true;
    }

    /// <summary>
    /// Fetches the pack from a fixed web address and shows progress through DisplayPercentage. On
    /// success it writes the pack to persistentDataPath/Assets/talkingassetbundle and records the
    /// web version; on failure or timeout it shows the network-error markers. Every outcome sets
    /// finishedUpdating and clears isDownloading.
    /// </summary>
    IEnumerator DownloadAssetBundle()
    {
        bundleURL = "https://archive.org/download/talkingassetbundle/talkingassetbundle";
        Debug.Log(Time.timeSinceLevelLoad);
        WWW tmpwww = new WWW(bundleURL);
        wwwFecthed = false;
        Debug.Log("assetbundle starting download");
        requestTimeout = false;

        // StartCoroutine runs DisplayPercentage up to its first yield, and that part already
        // resets requestTimeout. The check below therefore passes, and the wait ends when
        // DisplayPercentage sets wwwFecthed.
        StartCoroutine(DisplayPercentage(tmpwww));

        if (!requestTimeout)
        {
            yield return new WaitUntil(() => wwwFecthed);
        }
        
            if (!requestTimeout)
            {
                // A response counts only if it has no error and holds more than 6500 bytes; a
                // timeout skips straight to the last branch.
                if (tmpwww.error == null && tmpwww.bytes.Length > 6500)
                {
                    Debug.Log("assetbundle found and downloading");
                    // Both directory calls succeed when the folders already exist, so a repeat
                    // download overwrites the same file.
                    var directoryInfo = Directory.CreateDirectory(Application.persistentDataPath);
                    directoryInfo.CreateSubdirectory("Assets");
                    var dest = Path.Combine(Application.persistentDataPath, "Assets/talkingassetbundle");
                    File.WriteAllBytes(dest, tmpwww.bytes);
                    // The pack loaded before is let go, so the selection reads the new one from disk.
                    if (bundle != null) { bundle.Unload(false); bundle = null; }

                    SlikaDownload1.SetActive(false);
                    SlikaDownload2.SetActive(false);
                    SlikaDownload3.SetActive(false);
                    SlikaDownload4.SetActive(false);
                    SlikaDownload5.SetActive(false);
                    SlikaDownload6.SetActive(false);

                    Debug.Log("assetbundle saved in :");
                    Debug.Log("" + dest);

                    yield return new WaitForEndOfFrame();
                    SlikaDownload.SetActive(false);

                    // finishedUpdating is set before the version request, so a waiting selection
                    // carries on while the version is still being fetched.
                    finishedUpdating = true;

                    versionControlUrl = "https://ia601505.us.archive.org/14/items/version_20170816/version.txt";
                    MainColoringScript.nebrojreklame = false;
                    WWW www = new WWW(versionControlUrl);
                    yield return www;
                    // If this request fails, webBundleVersion keeps whatever the start-up check
                    // stored, which is -1 if that check failed too.
                    if (www.error == null)
                    {
                        webBundleVersion = int.Parse(www.text);
                    }
                    // The stored version is only ever raised here. Example: stored 3 and web 4
                    // gives stored 4; stored 4 and web 3 leaves it at 4.
                    if (PlayerPrefs.GetInt("localBundleVersion") < webBundleVersion)
                    {
                        PlayerPrefs.SetInt("localBundleVersion", webBundleVersion);
                    }

                    PlayerPrefs.Save();



                    // Clearing isBundleOutdated stops later selections from downloading again
                    // during this run.
                    isBundleOutdated = false;
                }
                else
                {
                    // On an error or a short response, the download markers hide, the error
                    // markers show, and PromeniSlike switches them back later.
                    Debug.LogWarning("NETWORK ERROR!");
                    finishedUpdating = true;

                    SlikaDownload1.SetActive(false);
                    SlikaDownload2.SetActive(false);
                    SlikaDownload3.SetActive(false);
                    SlikaDownload4.SetActive(false);
                    SlikaDownload5.SetActive(false);
                    SlikaDownload6.SetActive(false);

                    NetworkError1.SetActive(true);
                    NetworkError2.SetActive(true);
                    NetworkError3.SetActive(true);
                    NetworkError4.SetActive(true);
                    NetworkError5.SetActive(true);
                    NetworkError6.SetActive(true);
                    StartCoroutine(PromeniSlike());
                Debug.LogWarning("PromeniSlike   1 !");
            }
            }
            else
            {
                // A timeout also hides the progress indicator here, because DisplayPercentage may
                // still be winding down.
                finishedUpdating = true;
                SlikaDownload.SetActive(false);

                Debug.LogWarning("NETWORK ERROR!");


                SlikaDownload1.SetActive(false);
                SlikaDownload2.SetActive(false);
                SlikaDownload3.SetActive(false);
                SlikaDownload4.SetActive(false);
                SlikaDownload5.SetActive(false);
                SlikaDownload6.SetActive(false);

                NetworkError1.SetActive(true);
                NetworkError2.SetActive(true);
                NetworkError3.SetActive(true);
                NetworkError4.SetActive(true);
                NetworkError5.SetActive(true);
                NetworkError6.SetActive(true);

                StartCoroutine(PromeniSlike());
                Debug.LogWarning("NETWORK ERROR! - ovde mu izbaci neki popup da nema internet i da proveri internet konekciju");
                Debug.Log(tmpwww.error);
            }
            isDownloading = false;
        
    }

    public GameObject SlikaDownload;

    public GameObject SlikaDownload1;
    public GameObject SlikaDownload2;
    public GameObject SlikaDownload3;
    public GameObject SlikaDownload4;
    public GameObject SlikaDownload5;
    public GameObject SlikaDownload6;

    public GameObject NetworkError1;
    public GameObject NetworkError2;
    public GameObject NetworkError3;
    public GameObject NetworkError4;
    public GameObject NetworkError5;
    public GameObject NetworkError6;

    string versionControlUrl;
    bool isBundleOutdated;
    int webBundleVersion;
    bool wwwFecthed;

    /// <summary>
    /// After 2 s, the first child text of each error marker becomes the translated connection
    /// message. After 1.5 s more, the error markers hide and all six download markers show again.
    /// </summary>
    IEnumerator PromeniSlike()
    {
        
        yield return new WaitForSeconds(2f);
        Debug.LogWarning("PromeniSlike   01 !");
        NetworkError1.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        NetworkError2.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        NetworkError3.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        NetworkError4.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        NetworkError5.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        NetworkError6.transform.GetChild(0).GetComponent<Text>().text = TextManager.GetText("CHECK YOUR INTERNET CONNECTION");
        Debug.LogWarning("PromeniSlike   02 !");
        yield return new WaitForSeconds(1.5f);
        SlikaDownload1.SetActive(true);
        SlikaDownload2.SetActive(true);
        SlikaDownload3.SetActive(true);
        SlikaDownload4.SetActive(true);
        SlikaDownload5.SetActive(true);
        SlikaDownload6.SetActive(true);
        NetworkError1.SetActive(false);
        NetworkError2.SetActive(false);
        NetworkError3.SetActive(false);
        NetworkError4.SetActive(false);
        NetworkError5.SetActive(false);
        NetworkError6.SetActive(false);
        Debug.LogWarning("PromeniSlike  03 !");
    }
    /// <summary>
    /// Runs once from Start. If the local pack file reads, it becomes the loaded pack (unless one
    /// is already loaded) and the download markers hide. The web version is then compared with
    /// PlayerPrefs "localBundleVersion", which reads 0 if it was never stored.
    /// </summary>
    IEnumerator _GetCurrentVersionFromWWW()
    {

        WWW tmpwww = new WWW("file:///" + Application.persistentDataPath + "/Assets/talkingassetbundle");
        yield return tmpwww;
        if (tmpwww.error == null)
        {
            if (bundle == null)
            {
                bundle = tmpwww.assetBundle;
            }
            Debug.Log("assetBundle found in local file system and was loaded");

            Debug.LogWarning("ovde deaktiviraj download ikonice");
            SlikaDownload1.SetActive(false);
            SlikaDownload2.SetActive(false);
            SlikaDownload3.SetActive(false);
            SlikaDownload4.SetActive(false);
            SlikaDownload5.SetActive(false);
            SlikaDownload6.SetActive(false);
        }
        else if (bundle != null)
        {
            Debug.Log("Z");
            SlikaDownload1.SetActive(false);
            SlikaDownload2.SetActive(false);
            SlikaDownload3.SetActive(false);
            SlikaDownload4.SetActive(false);
            SlikaDownload5.SetActive(false);
            SlikaDownload6.SetActive(false);
        }
        versionControlUrl = "https://ia601505.us.archive.org/14/items/version_20170816/version.txt";
            WWW www = new WWW(versionControlUrl);
            yield return www;
            if (www.error == null)
            {
                webBundleVersion = int.Parse(www.text);
                Debug.Log("webVersion " + webBundleVersion + "   local version is :" + PlayerPrefs.GetInt("localBundleVersion"));
                // Example: stored 2 and web 3 marks the pack outdated and shows the download
                // markers; stored 3 and web 3 counts as up to date.
                if (PlayerPrefs.GetInt("localBundleVersion") < webBundleVersion)
                {
                    Debug.Log("assetbundle outdated");
                    isBundleOutdated = true;
                SlikaDownload1.SetActive(true);
                SlikaDownload2.SetActive(true);
                SlikaDownload3.SetActive(true);
                SlikaDownload4.SetActive(true);
                SlikaDownload5.SetActive(true);
                SlikaDownload6.SetActive(true);
                }
                else
                {
                    isBundleOutdated = false;
                }
                wasThereConnectionAtStart = true;
            }
            else
            {
                // Without a connection, the pack on disk is treated as current.
                // wasThereConnectionAtStart only changes logging, and
                // MainColoringScript.nebrojreklame in _SelectImg.
                wasThereConnectionAtStart = false;
                webBundleVersion = -1;
                isBundleOutdated = false;
                Debug.LogWarning("NETWORK ERROR! could not get web version of the asset bundle");
            }


        
    }
    bool requestTimeout = false;
    string bundleURL;
    /// <summary>
    /// Shows "Connecting..." and then the percentage on SlikaDownload's first child; progress 0.427
    /// shows "42%". It sets requestTimeout after more than 60 s of progress updates, or when the
    /// device reports no reachability. Afterwards it sets wwwFecthed and hides the indicator.
    /// </summary>
    IEnumerator DisplayPercentage(WWW progressWWW)
    {
        SlikaDownload.transform.GetChild(0).GetComponent<Text>().text = "Connecting...";
        SlikaDownload.SetActive(true);
        float timer = 0f;
        requestTimeout = false;
        Debug.Log("starting timer !!!!!!!!!!!!!!!!!!!!");

            // With reachability, it first waits for any progress at all. The 60 s timer starts
            // only after progress rises above 0.
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                yield return new WaitUntil(() => progressWWW.progress > 0f);
            }
        


        while (progressWWW.progress < .99f && !requestTimeout)
        {
            SlikaDownload.transform.GetChild(0).GetComponent<Text>().text = Mathf.FloorToInt(progressWWW.progress * 100).ToString() + "%";
            // timer adds up frame times, so it counts seconds spent below 99%.
            timer += Time.deltaTime;
            if (timer > 60f || Application.internetReachability == NetworkReachability.NotReachable)
            {
                requestTimeout = true;
            }
            yield return new WaitForEndOfFrame();
        }
        // Above 0.98 the coroutine yields on the request itself, letting it finish before
        // wwwFecthed is signalled.
        if (progressWWW.progress > .98f && Application.internetReachability != NetworkReachability.NotReachable)
        {
            yield return progressWWW;
        }

        wwwFecthed = true;
        SlikaDownload.SetActive(false);
    }

    #region HELPERS

    /// <summary>
    /// Weighted luminance with weights of about 0.299, 0.587 and 0.114. Pure red gives about 0.299,
    /// white gives about 1, and alpha is ignored.
    /// </summary>
    public float GetGrayscale(Color c)
    {

        return (float)(0.29899999499321 * c.r + 0.587000012397766 * c.g + 0.114 * c.b);
    }

    /// <summary>
    /// Pretvaranje jednodimenzionalnog niza u dvodimenzionalni
    /// </summary>
    /// <typeparam name="T"> Tip </typeparam>
    /// <param name="flatArray"> Niz koji ce se napraviti kao 2D</param>
    T[,] toRectangular<T>(T[] flatArray, int width)
    {
        // height is rounded up, so if the length is not a multiple of width, the last row's tail
        // keeps default values. Example: 7 items with width 3 give height 3; item 4 lands at row
        // 1, column 1, and [2,1] and [2,2] stay default.
        int height = (int)Mathf.Ceil((float)flatArray.Length / width);
        T[,] retArray = new T[height, width];
        for (int i = 0; i < flatArray.Length; ++i)
        {
            int row = i / width;
            int col = i % width;
            retArray[row,col] = flatArray[i];
        }

        return retArray;

    }

    #endregion

    /// <summary>
    /// Odradi brisanje baze i azuriranje teksture.
    /// </summary>
    public void Clear()
    {
        // Every pixel becomes the default Color, with all four channels at 0. Masks and undo are
        // left as they are.
        baseTex.SetPixels(new Color[baseTex.width * baseTex.height]);
        baseTex.Apply();
    }
    /// <summary>
    /// Runs once the fingers lift after a pinch. At size 7.5 or more it animates back to 7 and
    /// re-centres the camera; at 2 or less it animates to 2.1. called stays true while an animation
    /// runs, so further calls do nothing, and in the middle range it is reset at once.
    /// </summary>
    public void CheckIfCameraNeedsScaling()
    {
        if (!called)
        {
            called = true;
            if (Camera.main.orthographicSize >= 7.5f)
            {
                StartCoroutine(ScaleCameraBack(7f, 1f, true));
                
            }
            else if(Camera.main.orthographicSize <= 2f)
            {
                StartCoroutine(ScaleCameraBack(2.1f, .25f, false));
                
            }
            else
            {

                called = false;
            }
        }

    }
    /// <summary>
    /// MoveTowards changes the size by at most speed per frame and lands exactly on nextSize, which
    /// ends the loop. Example: from 9 at speed 1 it goes 8, 7; from 1 at speed 0.25 it goes 1.25,
    /// 1.5, 1.75, 2, 2.1. With movePos the camera also moves up to 10 units per frame toward (0, 0,
    /// -20).
    /// </summary>
    IEnumerator ScaleCameraBack( float nextSize, float speed, bool movePos = false)
    {
        while (Camera.main.orthographicSize != nextSize)
        {
            Camera.main.orthographicSize = Mathf.MoveTowards(Camera.main.orthographicSize, nextSize, speed);
            if (movePos)
            {
                Camera.main.transform.position = Vector3.MoveTowards(Camera.main.transform.position, new Vector3(0,0,-20), 10f);
            }
            yield return new WaitForEndOfFrame();
        }
        called = false;
    }

    #region UPDATE     

    /// <summary>
    /// A null entry means no two-finger baseline exists. Both entries are cleared on every frame
    /// with no touch.
    /// </summary>
    Vector2?[] oldTouchPositions = new Vector2?[2];
    private Vector2 oldTouchVector;
    private float oldTouchDistance;
    bool shouldCheckForScaling;
    /// <summary>
    /// Counts touch-free frames, up to 10, and is zeroed on every two-finger frame. One-finger
    /// input needs a value above 2, so after a pinch a single touch is ignored until three frames
    /// with no touch have passed.
    /// </summary>
    int frameCounter;
    public void Update()
    {

        if (MainColoringScript.gameOn)
        {
            if (Input.touchCount == 1)
            {
                #region touch 1
                // Every press first drops the stroke before it, so a press in the menu bands or off
                // the picture starts none; only the press branch below, on the picture, starts one.
                if (Input.GetMouseButtonDown(0)) start = Vector2.zero;
                // GetMouseButtonDown reads the first touch through Unity's touch-to-mouse
                // simulation. A press starts a stroke only inside the touch band, after the
                // post-pinch delay, and on the picture.
                if (Input.GetMouseButtonDown(0) && frameCounter > 2 && Input.GetTouch(0).position.y > botScrLimit && Input.GetTouch(0).position.y < topScrLimit)
                {
                    changesMade = false;

                    RaycastHit hit;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                    {


                        if (hit.collider.tag == "Img")
                        {
                            // textureCoord runs from 0 to 1 across the quad, so scaling by the
                            // texture size gives pixels. Example: (0.5, 0.25) on a 1024×1024
                            // texture gives (512, 256).
                            Vector2 texCoord = hit.textureCoord;
                            texCoord.x *= baseTex.width;
                            texCoord.y *= baseTex.height;
                            if (tool == Tool.Brush)
                            {
                                paintingAsrc.enabled = true;
                                paintingAsrc.clip = audioToUseForPaint;
                                paintingAsrc.Play();

                                // Each brush stroke gets a fresh mask, and GetDrawableArea is
                                // given the press pixel. paintableArea2 is then rebuilt as the [y,
                                // x] view of paintableArea.
                                paintableArea = new bool[baseTex.width * baseTex.height];
                                baseTex.GetDrawableArea((int)texCoord.x, (int)texCoord.y);

                                paintableArea2 = toRectangular(paintableArea, baseTex.width);
                            }
                            else if (tool == Tool.Marker)
                            {
                                paintingAsrc.enabled = true;
                                paintingAsrc.clip = audioToUseForPaint;
                                paintingAsrc.Play();
                                isrecentlyPainted = new bool[baseTex.height, baseTex.width];
                            }
                            else if (tool == Tool.Spray)
                            {
                                paintingAsrc.enabled = true;
                                paintingAsrc.clip = audioToUseForPaint;
                                paintingAsrc.Play();
                            }
                            // start is truncated to whole pixels and also seeds end. Update then
                            // copies end into predrag, so the first drag segment begins at the
                            // press point.
                            start = new Vector2((int)texCoord.x, (int)texCoord.y);
                            end = start;
                        }
                    }
                    else
                    {
                        start = Vector2.zero;

                    }
                }
                else if (Input.GetMouseButton(0) && frameCounter > 2)
                {
                    // With no stroke, Update returns here, which also skips the predrag update at
                    // its end.
                    if (start == Vector2.zero)
                    {
                        return;
                    }
                    RaycastHit hit;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
                    {
                        if (hit.collider.tag == "Img")
                        {
                            Vector2 texCoord = hit.textureCoord;
                            texCoord.x *= baseTex.width;
                            texCoord.y *= baseTex.height;
                            // Each drag frame paints from the previous frame's point to this one,
                            // so a fast finger still leaves connected segments.
                            end = new Vector2((int)texCoord.x, (int)texCoord.y);

                            if (tool == Tool.Brush)
                            {

                                Brush(end, predrag);

                            }
                            else if (tool == Tool.Marker)
                            {
                                Marker(end, predrag);
                            }
                            else if (tool == Tool.Spray)
                            {
                                Spray(end, predrag);
                            }
                        }
                    }
                }
                else if (Input.GetMouseButtonUp(0) && frameCounter > 2)
                {
                    // Release stops the stroke sound, then runs the tap tools at the release
                    // point, but only inside the touch band and on the picture.
                    paintingAsrc.enabled = false;
                    RaycastHit hitClick;
                    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hitClick) && Input.GetTouch(0).position.y > botScrLimit && Input.GetTouch(0).position.y < topScrLimit)
                    {
                        if (hitClick.collider.tag == "Img")
                        {
                            Vector2 texCoord2 = hitClick.textureCoord;
                            texCoord2.x *= baseTex.width;
                            texCoord2.y *= baseTex.height;

                            if (tool == Tool.Bucket)
                            {
                                if (!doingFloodFill)
                                {
                                    MainColoringScript.Instance._PaintAudio();
                                    doingFloodFill = true;
                                    baseTex.FloodFillAreaNew((int)texCoord2.x, (int)texCoord2.y, MainColoringScript.colorToUse);
                                    
                                }
                            }
                            else if (tool == Tool.Texture)
                            {
                                MainColoringScript.Instance._PaintAudio();
                                doingFloodFill = true;
                                // The pattern fill uses fillPattern, as last set by SetTexture or
                                // SelectTexture.
                                baseTex.FloodFillWithTexture((int)texCoord2.x, (int)texCoord2.y, fillPattern);
                                
                            }
                            else if(tool == Tool.Ereaser && !doingFloodFill)
                            {
                                {
                                    MainColoringScript.Instance._PaintAudio();
                                    doingFloodFill = true;
                                    baseTex.FloodFillAreaNew((int)texCoord2.x, (int)texCoord2.y, Color.white);
                                    

                                }
                            }
                            // Brush, marker and spray strokes reach this undo check too, because
                            // they also end in a release on the picture.
                            if (changesMade)
                            {
                                UndoRedoControl.AddActionToStack(baseTex);
                            }
                        }
                    }
                    else
                    {
                        // A release outside the band or off the picture clears the stroke, so the
                        // next drag paints nothing until a new press.
                        start = Vector2.zero;
                        end = Vector2.zero;
                    }
                } 
                #endregion

            }
            else if (Input.touchCount == 0)
            {
                if (frameCounter < 10)
                {
                    frameCounter++;
                }
                oldTouchPositions[0] = null;
                oldTouchPositions[1] = null;
                if (shouldCheckForScaling)
                {
                    shouldCheckForScaling = false;
                    CheckIfCameraNeedsScaling();
                }

            }

            else if (Input.touchCount == 2)
            {
                frameCounter = 0;
                // The first two-finger frame only records a baseline. Later frames compare against
                // the previous frame and then replace the baseline.
                if (!oldTouchPositions[1].HasValue)
                {
                    oldTouchPositions[0] = Input.GetTouch(0).position;
                    oldTouchPositions[1] = Input.GetTouch(1).position;
                    oldTouchVector = (oldTouchPositions[0] - oldTouchPositions[1]).Value;
                    oldTouchDistance = oldTouchVector.magnitude;
                }
                else
                {
                    // Both fingers must stay inside the touch band. Otherwise the frame is ignored
                    // and the old baseline is kept.
                    if (Input.GetTouch(0).position.y > botScrLimit)
                    {
                        if (Input.GetTouch(0).position.y < topScrLimit)
                        {
                            if (Input.GetTouch(1).position.y > botScrLimit)
                            {
                                if (Input.GetTouch(1).position.y < topScrLimit)
                                {
                                    var newTouchesPos = new Vector2[]{
                                        Input.GetTouch(0).position,
                                        Input.GetTouch(1).position
                                    };
                                    var newTouchVector = newTouchesPos[0] - newTouchesPos[1];
                                    var newTouchDistance = newTouchVector.magnitude;

                                    // A distance change of more than 5% zooms; anything smaller
                                    // pans. Example: a distance going from 200 to 250 divides the
                                    // size by 1.25, so 7 becomes 5.6. The result is clamped to
                                    // 1..9, and the particle effect is rescaled to match.
                                    if (newTouchDistance > oldTouchDistance * 1.05f || newTouchDistance < oldTouchDistance * .95f)
                                    {
                                        Camera.main.orthographicSize *= (oldTouchDistance / newTouchDistance);
                                        Debug.Log("OVDE SREDJUJES ZOOOOOOM");
                                        Camera.main.orthographicSize = Mathf.Clamp(Camera.main.orthographicSize, 1f, 9f);
                                        colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
                                    }
                                    else
                                    {
                                        // The old midpoint minus the new one, in pixels, is turned
                                        // into world units by orthographicSize / pixelHeight * 2
                                        // and added to this component's transform. Example: a 100
                                        // px shift at size 7 on a 1400 px high view moves 1 unit
                                        // against the finger motion; x and y are then clamped to
                                        // ±7.
                                        transform.position += transform.TransformDirection((Vector3)(((oldTouchPositions[0] + oldTouchPositions[1]) * 0.5f - (newTouchesPos[0] + newTouchesPos[1]) * 0.5f) * Camera.main.orthographicSize / Camera.main.pixelHeight * 2).Value);
                                        transform.position = new Vector3(Mathf.Clamp(transform.position.x, -7f, 7f), Mathf.Clamp(transform.position.y, -7f, 7f), -20f);
                                    }
                                    // The snap-back check is deferred to the first frame with no
                                    // touch, so it runs once the gesture ends.
                                    shouldCheckForScaling = true;
                                    oldTouchPositions[0] = newTouchesPos[0];
                                    oldTouchPositions[1] = newTouchesPos[1];
                                    oldTouchVector = newTouchVector;
                                    oldTouchDistance = newTouchDistance;
                                }
                            }
                        }
                    }
                }


            }
            // Runs on every gameOn frame that did not return early, so the next drag frame starts
            // its segment here.
            predrag = end;
        }
    }
    #endregion

    #region PAINT

    /// <summary>
    /// Each paint method copies AntiAlias into Drawing.NumSamples. When p2 is Vector2.zero (no
    /// previous point), p2 is set to p1 and a single dot is drawn. The Drawing call returns the
    /// texture that becomes baseTex, and Apply uploads it on every drag frame.
    /// </summary>
    void Brush(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if (p2 == Vector2.zero) p2 = p1;

        baseTex = Drawing.PaintMultiplyOriginalPixels(p1, p2, brush.width, MainColoringScript.colorToUse, brush.hardness, baseTex);
        baseTex.Apply();
    }

    void Marker(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if (p2 == Vector2.zero) p2 = p1;

        // The marker draws the same p1-to-p2 segment as the brush, with the same width, color and
        // hardness, through PaintFlomaster.
        baseTex = Drawing.PaintFlomaster(p1, p2, brush.width, MainColoringScript.colorToUse, brush.hardness, baseTex);
        baseTex.Apply();
    }

    void Spray(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if (p2 == Vector2.zero) p2 = p1;

        // Spray stamps only at p2, which is the previous frame's point, or p1 when there is none.
        // 100 and 0.5 are passed straight to Drawing.Spray.
        baseTex = Drawing.Spray(p2, 100, MainColoringScript.colorToUse, 0.5f,baseTex);
        baseTex.Apply();
    }

    /// <summary>
    /// Draws a white line of brush width and hardness from p1 to p2 into baseTex and uploads the
    /// result.
    /// </summary>
    void Eraser(Vector2 p1, Vector2 p2)
    {
        Drawing.NumSamples = AntiAlias;

        if (p2 == Vector2.zero) p2 = p1;
        Drawing.PaintLine(p1, p2, brush.width, Color.white, brush.hardness,baseTex);
        baseTex.Apply();
    }
    #endregion

    /// <summary>
    /// Switches to the bucket. The particle effect sits above the selected marker with radius 0.3,
    /// the bucket click plays, MainColoringScript.paintAudio becomes the paint sound, the color
    /// panel shows, the pattern panel hides, and only the bucket icon is lit.
    /// </summary>
    public void SetBucket()
    {
        tool = Tool.Bucket;
        colorEffect.transform.localPosition = new Vector3(0f,40.8f,-750f);
        colorEffect.transform.rotation =   Quaternion.Euler(new Vector3(0f,0,0f));
        var shape = colorEffect.shape;
        shape.radius = 0.3f;
        colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
        colorEffect.startColor = MainColoringScript.colorToUse;
        MainColoringScript.Instance.effectsAudioSource.PlayOneShot(bucketClick);
        audioToUseForPaint = MainColoringScript.Instance.paintAudio;

        bottomPanel.SetActive(true);
        texBottomPanel.SetActive(false);
        bucketIcon.enabled = true;
        sprayIcon.enabled = false;
        markerIcon.enabled = false;
        brushIcon.enabled = false;
        textureIcon.enabled = false;
        ereaserIcon.enabled = false;
        // Only the GridLayoutGroups above markers 0, 10, … 90 change: no spacing, constraint count
        // 2 and 100×100 cells. SetSpray uses spacing 5; SetMarker and SetBrush use constraint
        // count 1 and 50×180 cells.
        Vector2 newSpacing = new Vector2(0f, 0f);
        Vector2 newCellSize = new Vector2(100f, 100f);
        markers[0].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[0].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[0].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[10].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[10].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[10].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[20].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[20].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[20].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[30].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[30].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[30].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[40].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[40].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[40].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[50].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[50].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[50].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[60].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[60].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[60].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[70].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[70].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[70].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[80].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[80].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[80].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[90].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[90].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[90].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;

        // sva izgleda
        Vector2 offMax = new Vector2(5f, -6.3f);
        Vector2 offMin = new Vector2(-3f, 25.7f);
        // Every marker gets the tool's base sprite, and its first child gets the color sprite,
        // inset by the offsets above.
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].sprite = bucketSprites[0] ;
            markers[i].transform.GetChild(0).GetComponent<Image>().sprite = bucketSprites[1];
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMax = offMax;
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMin = offMin;
        }
    }
    /// <summary>
    /// Same steps as SetBucket, but the effect is shifted 5 units, turned 45° about y and narrowed
    /// to radius 0.05, and the spray click and spray clip are used.
    /// </summary>
    public void SetSpray()
    {
        colorEffect.transform.localPosition = new Vector3(5f, 40.8f, -750f);
        colorEffect.transform.rotation = Quaternion.Euler(new Vector3(0f, 45, 0f));
        var shape = colorEffect.shape;
        shape.radius = 0.05f;
        colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
        colorEffect.startColor = MainColoringScript.colorToUse;
        tool = Tool.Spray;
        MainColoringScript.Instance.effectsAudioSource.PlayOneShot(sprayClick);
        audioToUseForPaint = sprayPaint;


        // button icons
        bottomPanel.SetActive(true);
        texBottomPanel.SetActive(false);
        bucketIcon.enabled = false;
        sprayIcon.enabled = true;
        markerIcon.enabled = false;
        brushIcon.enabled = false;
        textureIcon.enabled = false;
        ereaserIcon.enabled = false;
        Vector2 newSpacing = new Vector2(5f, 5f);
        Vector2 newCellSize = new Vector2(100f, 100f);
        markers[0].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[0].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[0].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[10].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[10].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[10].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[20].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[20].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[20].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[30].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[30].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[30].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[40].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[40].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[40].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[50].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[50].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[50].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[60].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[60].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[60].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[70].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[70].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[70].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[80].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[80].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[80].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[90].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[90].GetComponentInParent<GridLayoutGroup>().constraintCount = 2;
        markers[90].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;

        // sva izgleda
        Vector2 offMax = new Vector2(0f, -6f);
        Vector2 offMin = new Vector2(0f, 0f);
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].sprite = spraySprites[0];
            markers[i].transform.GetChild(0).GetComponent<Image>().sprite = spraySprites[1];
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMax = offMax;
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMin = offMin;
        }
    }

    public void SetMarker()
    {
        // The effect is parked at a far local position rather than disabled; SelectColor does not
        // move it back for this tool.
        colorEffect.transform.localPosition = new Vector3(2000, 2000, -2000);
        colorEffect.transform.rotation = Quaternion.Euler(new Vector3(0f, 0, 0f));
        var shape = colorEffect.shape;
        shape.radius = 0.3f;
        colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
        colorEffect.startColor = MainColoringScript.colorToUse;
        tool = Tool.Marker;

        MainColoringScript.Instance.effectsAudioSource.PlayOneShot(markerClick);
        audioToUseForPaint = markerPainting;


        // button icons
        bottomPanel.SetActive(true);
        texBottomPanel.SetActive(false);
        bucketIcon.enabled = false;
        sprayIcon.enabled = false;
        markerIcon.enabled = true;
        brushIcon.enabled = false;
        textureIcon.enabled = false;
        ereaserIcon.enabled = false;
        Vector2 newSpacing = new Vector2(0f, 0f);
        Vector2 newCellSize = new Vector2(50f, 180f);
        markers[0].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[0].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[0].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[10].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[10].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[10].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[20].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[20].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[20].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[30].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[30].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[30].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[40].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[40].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[40].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[50].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[50].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[50].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[60].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[60].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[60].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[70].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[70].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[70].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[80].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[80].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[80].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[90].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[90].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[90].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;

        // sva izgleda
 
        Vector2 offMin = new Vector2(0f, 0f);
        // Marker children use zero offsets on both corners, so the color image fills the whole
        // button.
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].sprite = markerSprites[0];
            markers[i].transform.GetChild(0).GetComponent<Image>().sprite = markerSprites[1];
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMax = offMin;
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMin = offMin;
        }
    }

    /// <summary>
    /// Like SetMarker, except that it plays MainColoringScript's generic click rather than a
    /// tool-specific clip, and it uses the brush sprites and offsets.
    /// </summary>
    public void SetBrush()
    {
        colorEffect.transform.localPosition = new Vector3(2000, 2000, -2000);
        colorEffect.transform.rotation = Quaternion.Euler(new Vector3(0f, 0, 0f));
        var shape = colorEffect.shape;
        shape.radius = 0.3f;
        colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
        colorEffect.startColor = MainColoringScript.colorToUse;
        MainColoringScript.Instance._ClickAudio();
        audioToUseForPaint = brushPaint;
        

        // button icons
        bottomPanel.SetActive(true);
        texBottomPanel.SetActive(false);
        bucketIcon.enabled = false;
        sprayIcon.enabled = false;
        markerIcon.enabled = false;
        brushIcon.enabled = true;
        textureIcon.enabled = false;
        ereaserIcon.enabled = false;
        tool = Tool.Brush;
        Vector2 newSpacing = new Vector2(0f, 0f);
        Vector2 newCellSize = new Vector2(50f, 180f);
        markers[0].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[0].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[0].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[10].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[10].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[10].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[20].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[20].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[20].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[30].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[30].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[30].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[40].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[40].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[40].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[50].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[50].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[50].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[60].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[60].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[60].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[70].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[70].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[70].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[80].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[80].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[80].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;
        markers[90].transform.GetComponentInParent<GridLayoutGroup>().spacing = newSpacing;
        markers[90].GetComponentInParent<GridLayoutGroup>().constraintCount = 1;
        markers[90].GetComponentInParent<GridLayoutGroup>().cellSize = newCellSize;

        // sva izgleda
        Vector2 offMax = new Vector2(-5.5f, 3.549999f);
        Vector2 offMin = new Vector2(0f, 112.85f);
        for (int i = 0; i < markers.Length; i++)
        {
            markers[i].sprite = brushSprites[0];
            markers[i].transform.GetChild(0).GetComponent<Image>().sprite = brushSprites[1];
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMax = offMax;
            markers[i].transform.GetChild(0).GetComponent<RectTransform>().offsetMin = offMin;
        }
    }

    /// <summary>
    /// Resets the fill to patterns[0] and swaps the color panel for the pattern panel. The particle
    /// effect stays where the previous tool put it.
    /// </summary>
    public void SetTexture()
    {
        MainColoringScript.Instance._ClickAudio();
        audioToUseForPaint = MainColoringScript.Instance.paintAudio;
        MainColoringScript.Instance._ClickAudio();
        fillPattern = patterns[0];
        tool = Tool.Texture;
        bottomPanel.SetActive(false);
        texBottomPanel.SetActive(true);
        bucketIcon.enabled = false;
        sprayIcon.enabled = false;
        markerIcon.enabled = false;
        brushIcon.enabled = false;
        textureIcon.enabled = true;
        ereaserIcon.enabled = false;
    }
    /// <summary>
    /// Hides both bottom panels. The eraser then acts on release in Update, as a white flood fill
    /// from the touched pixel.
    /// </summary>
    public void SetEreaser()
    {
        MainColoringScript.Instance._ClickAudio();
        audioToUseForPaint = MainColoringScript.Instance.paintAudio;

        bottomPanel.SetActive(false);
        texBottomPanel.SetActive(false);
        bucketIcon.enabled = false;
        sprayIcon.enabled = false;
        markerIcon.enabled = false;
        brushIcon.enabled = false;
        textureIcon.enabled = false;
        ereaserIcon.enabled = true;
        tool = Tool.Ereaser;
    }

    /// <summary>
    /// Index of the highlighted marker. It starts at 0, so the first SelectColor clears marker 0's
    /// outline even if it was never lit.
    /// </summary>
    int lastUsedColor = 0;
    float colorEffectScaleFactor;
    /// <summary>
    /// Moves the highlight (outline plus 1.1 scale) from the last chosen marker to marker id and
    /// makes palleteColors[id] the paint color. For bucket and spray, the particle effect is
    /// re-parented under the new marker with that tool's offset, angle and radius, and recolored.
    /// id must be valid for both palleteColors and markers.
    /// </summary>
    public void SelectColor(int id)
    {
        MainColoringScript.Instance._ClickAudio();
       markers[lastUsedColor].GetComponentInChildren<Outline>().enabled = false;
        markers[lastUsedColor].transform.localScale = Vector3.one;
		MainColoringScript.colorToUse = palleteColors[id];
		markers[id].GetComponentInChildren<Outline>().enabled = true;
        markers[id].transform.localScale = new Vector3(1.1f, 1.1f, 1f);
        lastUsedColor = id;
        if (tool == Tool.Bucket)
        {
            colorEffect.transform.SetParent(markers[id].transform);
            colorEffect.transform.localPosition = new Vector3(0, 40.8f, -750f);
            colorEffect.transform.rotation = Quaternion.Euler(new Vector3(0f, 0, 0f));
            var shape = colorEffect.shape;
            shape.radius = 0.3f;
            colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
            colorEffect.startColor = MainColoringScript.colorToUse;
        }
        else if (tool == Tool.Spray)
        {
            colorEffect.transform.SetParent(markers[id].transform);
            colorEffect.transform.localPosition = new Vector3(5f, 40.8f, -750f);
            colorEffect.transform.rotation = Quaternion.Euler(new Vector3(0f, 45, 0f));
            var shape = colorEffect.shape;
            shape.radius = 0.05f;
            colorEffect.transform.localScale = Vector3.one * (colorEffectScaleFactor * Camera.main.orthographicSize);
            colorEffect.startColor = MainColoringScript.colorToUse;
        }
    }
    int lastUsedPattern = 0;
    /// <summary>
    /// Moves the outline from the last pattern button to button id and sets the fill that the
    /// texture tool uses on release. id must be valid for both patterns and patternButtons.
    /// </summary>
    public void SelectTexture(int id)
    {
        patternButtons[lastUsedPattern].GetComponent<Outline>().enabled = false;
        fillPattern = patterns[id];

        patternButtons[id].GetComponent<Outline>().enabled = true;
        MainColoringScript.Instance._ClickAudio();
        lastUsedPattern = id;
    }
}
