/*
 * Lets the player drag a food item toward the character with the mouse and drives the character's
 * eating animations while it is held. OnMouseDown stores the grip offset and plays the
 * mouth-opening animation. If the item's mesh is hidden, it opens the supermarket instead.
 * OnMouseDrag moves the item at a depth that slowly increases, or plays a refusal when the eat
 * value is 95 or more. Static fields such as KliknutMis, HranaKoja and Smanjuj are shared with
 * EatFood, whose trigger eats the item after release and sets Smanjuj so Update shrinks it.
 * OnMouseUp starts Cekaj, which 0.2 s later resets an eaten item and refills the inventory, or
 * glides an uneaten one home, then closes the mouth.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;


public class DragFood : MonoBehaviour
{
    /// <summary>
    /// Each grab sets this false and each release sets it true. EatFood only consumes a food in its
    /// trigger while it is true, so food is eaten on release rather than while held.
    /// </summary>
    public static bool KliknutMis = false;
    Vector3 _startPosition, _screenPoint, _screenPoint1, _offset;
    /// <summary>
    /// Handle of the glide started in Cekaj, kept so a new grab can stop it.
    /// </summary>
    Coroutine _retrunToStart;
    private Animator _anim;
    public GameObject Food;
    public float collisionDole;
    private GameObject _draggedFood;
    /// <summary>
    /// Name of the last grabbed item. It is looked up with GameObject.Find here and in
    /// EatFood.HranaMars, so two items with the same name would resolve to whichever Find returns.
    /// </summary>
    public static string HranaKoja;
    public float retrunSpeed = 1.3f;
    public bool Animacija1;
    public static bool vucemHranu;
    /// <summary>
    /// Set true by EatFood when the item is eaten. While it is true, Update shrinks the dragged
    /// item.
    /// </summary>
    public static bool Smanjuj;
    string _eatFoodID;
    int Width, Height;
    string KojaAnimacija;
    public static float OpenMouthFrame;
    public static int Polozaj;
    private bool mrda, najeden;
    public static bool GledajHranu;


    public void Awake()
    {
        Width = Screen.width;
        Height = Screen.height;
        Smanjuj = false;
        // Home position captured once on Awake. Both the glide back and the reset after eating
        // return here.
        _startPosition = this.gameObject.transform.position;
    }

    public void Start()
    {
        Smanjuj = false;
        _anim = Managers.Player.anim;
        Animacija1 = true;
        vucemHranu = false;

    }

    private void OnMouseDown()
    {
        // Cancels a pending mouth-close started by a previous release, so it cannot switch the
        // character to Idle during this grab.
        StopCoroutine("ZatvarajUsta");
        // A food grabbed while it still glides back stops gliding, so the glide no longer pulls it.
        if (_retrunToStart != null)
        {
            StopCoroutine(_retrunToStart);
        }
        HranaKoja = this.name;
        _draggedFood = GameObject.Find(HranaKoja);
        KliknutMis = false;
        // The texture name is the food ID. It is compared against literal strings here and matched
        // against the database IDs in EatFood.
        _eatFoodID = gameObject.GetComponent<Renderer>().material.mainTexture.name;
        Managers.Player.eat.daljede = true;
        

        // The opening animation starts only for a visible item, an awake character and a closed
        // food-watch panel.
        if (gameObject.GetComponent<MeshRenderer>().enabled && Managers.Player.isAwake && !Managers.Room.PanelHranaWatch.activeInHierarchy)
        {

            // Vegetables and other foods both play JedePocetna. The branches differ only in the
            // KojaAnimacija tag they store.
            if (_eatFoodID == "food-vegetables-5-Onion" || _eatFoodID == "food-vegetables-7-Pumpkin" || _eatFoodID == "food-vegetables-3-Carrots" || _eatFoodID == "food-vegetables-4-Corn" || _eatFoodID == "food-vegetables-6-Pappers" || _eatFoodID == "food-vegetables-8-Tomato")
            {
                Managers.Player.anim.Play("JedePocetna");
                KojaAnimacija = "1";

            }
            else
            {
                KojaAnimacija = "2";
                Managers.Player.anim.Play("JedePocetna");

            }
        }

        // Stop holds MikControl.udarac true for 2 seconds.
        StartCoroutine("Stop");
        // The eating collider is live only while the item is held. Cekaj switches it off again
        // after release.
        Managers.Player.eatCollider.SetActive(true);

        // A hidden mesh marks an empty slot, so tapping it opens the supermarket, but only when no
        // pause, arrangement, level-up, interstitial or food-watch overlay is up.
        if (!gameObject.GetComponent<MeshRenderer>().enabled && !Managers.Room.PanelHranaWatch.activeInHierarchy
        && !Managers.Room.OpenPause && !Managers.Arrangement.isActiveArrangment && !Managers.Level.levelUpCanvas.activeInHierarchy && !Managers.Room.InterStitial.activeInHierarchy)
        {
            Managers.Room.goToSupermarket();
            
        }

        _screenPoint = Camera.main.WorldToScreenPoint(transform.position);
        // The offset between the item and the cursor's world point, taken at the item's screen
        // depth, keeps the grabbed spot under the cursor during the drag.
        _offset = transform.position -
                    Camera.main.ScreenToWorldPoint(
                        new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z));
        StopCoroutine("ZatvarajUsta");
    }

    void OnMouseDrag()
    {
        Managers.Player.eat.daljede = true;
        vucemHranu = true;
        najeden = false;
        _screenPoint1 = Camera.main.WorldToScreenPoint(transform.position);

        if (!Managers.Room.InterStitial.activeInHierarchy)
        {
           

            GledajHranu = true;
            vucemHranu = true;
            najeden = false;
            _screenPoint1 = Camera.main.WorldToScreenPoint(transform.position);

            // At an eat value of 95 or more, the character refuses. The refusal animation restarts
            // only if neither refusal state is already playing, and mrda is set so Cekaj later
            // returns the character to Idle.
            if (Managers.Player.eat.value >= 95f && Managers.Player.isAwake && gameObject.GetComponent<MeshRenderer>().enabled && !Managers.Room.PanelHranaWatch.activeInHierarchy)
            {
                StopCoroutine("ZatvarajUsta");


                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("NeceDaJede"))
                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("neceJedeKrajne"))
                    {
                        Debug.Log("Ovdeeee");
                        Managers.Player.anim.Play("NeceDaJede");


                    }
                }


                StartCoroutine("Stop");

                mrda = true;


            }
            else
            {
                // Below the threshold, the mouth-opening animation is replayed only when neither
                // it nor the refusal end state is current, so it is not restarted every drag
                // frame.
                if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("JedePocetna"))
                {
                    if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("neceJedeKrajne"))
                    {
                        Debug.Log("Ovdeeeee");

                        Managers.Player.anim.Play("JedePocetna");
                        StopCoroutine("ZatvarajUsta");
                    }
                }
                najeden = true;

            }

            if (!Managers.Room.OpenPause && !Managers.Room.PanelHranaWatch.activeInHierarchy)
            {
                StartCoroutine("Stop");

                var cursorPoint = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);

                var objPointPosition = Camera.main.ScreenToWorldPoint(cursorPoint) + _offset;
                var yCoordinate = objPointPosition.y;


                // Depth grows by 1 unit per second while it is at most 2.3, so the item recedes
                // from the camera as it is held. At 60 fps each frame adds about 0.017. A grab
                // that starts deeper than 2.3 keeps its depth.
                if (_screenPoint.z <= 2.3f)
                {
                    _screenPoint.z += 1f * Time.deltaTime;
                }



                // The height test uses the point computed at the old depth. The item moves only
                // while that point is above 0.08, so it cannot be dragged below that height and
                // stays where it was instead.
                if (yCoordinate > 0.08f)
                {
                    Vector3 cursorPoint1 = new Vector3(Input.mousePosition.x, Input.mousePosition.y, _screenPoint.z);

                    Vector3 objPointPosition1 = Camera.main.ScreenToWorldPoint(cursorPoint1) + _offset;
                    transform.position = objPointPosition1;
                }
            }
        }
      
    }

    void Update()
    {

        // Runs only while an item is being dragged and was found by name. Without Smanjuj, the
        // dragged item's scale is forced back to 0.22 every frame.
        if (vucemHranu && _draggedFood != null)
        {
            if (Smanjuj)
            {
                Debug.Log("2");
                // Each axis shrinks by 2 units per second. From 0.22 it takes about 0.1 s to drop
                // below 0.02, where the shrink stops.
                _draggedFood.transform.localScale =
                    new Vector3(_draggedFood.transform.localScale.x - Time.deltaTime * 2,
                        _draggedFood.transform.localScale.y - Time.deltaTime * 2,
                        _draggedFood.transform.localScale.z - Time.deltaTime * 2);
                Debug.Log("3");


                if (_draggedFood.transform.localScale.x < 0.02f)
                {
                    Smanjuj = false;
                }
            }else
            _draggedFood.transform.localScale =
                    new Vector3(0.22f, 0.22f, 0.22f);
        }
        else
        {

        }
    }

    public void OnMouseUp()
    {



        GledajHranu = false;
        // Opens the release window in which EatFood's trigger may consume the item before Cekaj
        // runs.
        KliknutMis = true;
        StartCoroutine("Cekaj");



    }

    public IEnumerator ReturnToStartPostion()
    {
        // Takes a single Lerp step toward home, using smoothDeltaTime as the fraction, then waits
        // 0.1 s. It does not loop.
        gameObject.transform.position = Vector3.Lerp(gameObject.transform.position, _startPosition,
            Time.smoothDeltaTime);
        yield return new WaitForSeconds(.1f);
    }

    private IEnumerator MoveFromTo
        (Transform objectToMove, Vector3 a, Vector3 b, float speed)
    {
        // The fraction per fixed step is chosen so the object covers the distance at speed units
        // per second. For example, a distance of 2.6 at speed 1.3 with a 0.02 s fixed step gives a
        // step of 0.01, about 100 steps or 2 s. If a equals b, the step is infinite and the loop
        // ends after one pass at b.
        var step = (speed / (a - b).magnitude) * Time.fixedDeltaTime;
        float t = 0f;
        while (t <= 1f)
        {
            t += step;
            objectToMove.position = Vector3.Lerp(a, b, t);
            yield return new WaitForFixedUpdate();
        }

        // Pins the object exactly on b once t has passed 1.
        objectToMove.position = b;
    }

    private IEnumerator Stop()
    {
        // Overlapping runs each clear the flag when their own 2 s end, so an earlier run can clear
        // it while a later one is still waiting.
        MikControl.udarac = true;
        yield return new WaitForSeconds(2f);
        MikControl.udarac = false;

    }

    private IEnumerator ZatvarajUsta()
    {
        yield return new WaitForSeconds(.2f);
        // After 0.2 s, the character goes to Idle only if it is still in an eating-start state.
        // Grabs and drags cancel this coroutine by name, which works because it is also started by
        // name.
        if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("JedePocetna") ||
            Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("2") ||
            Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("3"))
        {
            Debug.Log("ZovesLiKORUTINU");
            Managers.Player.anim.Play("Idle");
        }
    }

    private IEnumerator Cekaj()
    {
        // Clears daljede at once, while the rest of the reset waits 0.2 s so EatFood's trigger can
        // act on the release first.
        Managers.Player.eat.daljede = false;
        Animacija1 = true;
        

        yield return new WaitForSeconds(.2f);
        vucemHranu = false;
        Smanjuj = false;
        // A hidden mesh means EatFood ate the item. It then snaps home at its base scale and the
        // inventory spawns and fills slots.
        if (!gameObject.GetComponent<MeshRenderer>().enabled)
        {

            gameObject.transform.position = _startPosition;
            gameObject.transform.localScale = new Vector3(0.22f, 0.22f, 0.22f);
            Managers.Inventory.InstantiateItem();
            Managers.Inventory.FillEmptySlots();
        }
        else
        {
            // An uneaten item glides home at retrunSpeed units per second. The handle is stored so
            // the next grab can cancel the glide.
            _retrunToStart = StartCoroutine(MoveFromTo(gameObject.transform, (gameObject.transform.position),
            _startPosition, retrunSpeed));
        }

        Managers.Player.eatCollider.SetActive(false);



        if (Managers.Player.isAwake)
        {
            // After a refusal the character returns to Idle, and then, like after any release
            // while awake, the delayed mouth-close is scheduled.
            if (mrda)
            {
                mrda = false;
                Managers.Player.anim.Play("Idle");
            }



            StartCoroutine("ZatvarajUsta");
        }
        else
        {
            // A sleeping character is put back into its sleeping animation instead.
            Managers.Player.anim.Play("SpavaSoba");
        }
    }
    
}
