/*
 * Runs the item shop and the room-arrangement mode for one item container at a time.
 * SetDisplayText loads the current item's title, price and unlock level. OpenBuyNow and BuyItem
 * charge Coin or DiamantCoins, depending on the sprite shown in CoinGlavna. Each granting path
 * stores the item ID in PlayerPrefs as 1, marks the item bought on _lastInstanciateItemsUsed and
 * selects it, so that field must be assigned before any buy, select or navigation call.
 * ArrangementMode switches the scene between arranging and playing by hiding or showing room props
 * and icons. On leaving, it rebuilds and saves every tagged item container.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Collections;
using Stores.ProductData;

public class ArrangementManager : MonoBehaviour, IGameManager
{

    public Image CoinGlavna; //dali e coins ili diamants
    public Image CoinBuyNow;  //Dali e coins ili diamants
    public Sprite Coin;
    public Sprite Diamant;
    public GameObject FreeButton;
    /// <summary>
    /// Static, so it is shared by every instance. When false, BuyItemCoins grants the item without
    /// checking or deducting coins, and no buy method opens the shop. OkPanel sets it to false just
    /// before Cekaj runs BuyItemCoins. Each of BuyItem and BuyItemCoins sets it back to true when
    /// it ends, so the waiver lasts for one purchase.
    /// </summary>
    public static bool skidaPare = true;

    //Audio za colwekot
    public AudioClip Select;
    public AudioSource Global;
    public AudioClip ImaPare;
    public AudioClip NemaPare;
    public AudioClip Next;

    public GameObject SpavacaCanvas;

    /// <summary>
    /// Set to Started by Startup; nothing else here changes it.
    /// </summary>
    public ManagerStatus status { get; private set; }
    public Text itemTitle;
    public Text itemUnlockLevelText;
    public Text itemPriceText;
    public GameObject buyButton;
    public GameObject selectButton;
    public GameObject watchToUnlock;
    public GameObject levelUnlockDisplay;
    public GameObject lockImage;
    public GameObject arrangementPanel;
    public GameObject enterArrangementButton;
    public GameObject exitArrangementButton;
    public GameObject playerUI;
    public GameObject shower;
    public GameObject foodCanvas;
    public GameObject EnterWardrobeMode;
    public GameObject character;
    public GameObject Sapun;
    public GameObject Hrana1;
    public GameObject Hrana2;
    public GameObject Hrana3;
    public GameObject NAPITCI;
    public GameObject Prekidac;
    int CEnaNova;
    /// <summary>
    /// Set to 1 after a paid or coin-waived purchase and to 0 after a failed one. Startup also
    /// resets it to 0. kupiVideo and ZoviPanel leave it unchanged.
    /// </summary>
    public int Buyed;


    [HideInInspector]
    public InstantiateItems _lastInstanciateItemsUsed;
    GameObject _houseArrangementCanvas;
    [HideInInspector]
    public GameObject _displayCanvas;
    public Animator ArangmentIcon;
    public bool isActiveArrangment;

    public GameObject Character;
    public GameObject Guitar;
    public GameObject MiniGames;

    /// <summary>
    /// _itemPrice is the amount the buy methods charge. MoneyZaGore keeps the base price from
    /// SetDisplayText, so that OpenBuyNow computes its early-unlock price from the base and not
    /// from a price it already raised.
    /// </summary>
    int _itemUnlockLevel;
    int _itemPrice;
    int MoneyZaGore;


    public GameObject BuyforCoins;
    public GameObject BuyNowPanel;
    public GameObject BuyNowButton;
    public GameObject watchedPanel;
    public Text TekstLevel;
    public Text PareText;
    public Text PareText2;

    public GameObject LivingRoomIkonice;
    public GameObject CetkaSpavaca;
    public GameObject Kada;
    public GameObject CetkaWc;


    public void Startup()
    {
        Buyed = 0;
        status = ManagerStatus.Started;
    }

    public void OpenBuyNow()
    {
        // Compares sprite references. BuyItem compares sprite names instead, so both must refer to
        // the same Coin asset for the two methods to pick the same currency.
        if (CoinGlavna.sprite == Coin)
        {
            Debug.Log("ovdeeCoin");
            CoinBuyNow.sprite = Coin;
            BuyNowButton.SetActive(false);
            BuyNowPanel.SetActive(true);
            TekstLevel.text = _itemUnlockLevel.ToString();
            // Adds a quarter of the base price for each level still missing, using integer
            // division. Example: base 100, unlock level 10, player level 6 gives (4 * 100) / 4 +
            // 100 = 200. Base 30 with one level missing gives 30 / 4 = 7, plus 30, so 37.
            _itemPrice = ((_itemUnlockLevel - Managers.Level.level) * MoneyZaGore * 1) / 4 + MoneyZaGore;
            PareText.text = _itemPrice.ToString();
        }
        else
        {
            Debug.Log("ovdeeDijamant");
            CoinBuyNow.sprite = Diamant;
            BuyNowButton.SetActive(false);
            BuyNowPanel.SetActive(true);
            TekstLevel.text = _itemUnlockLevel.ToString();

            // Diamond prices are set only for the listed category and item-index pairs. For any
            // other item, neither _itemPrice nor PareText is changed here, so the price from
            // SetDisplayText stays in force.
            if (_lastInstanciateItemsUsed.JSONLevel1 == "clothes")
            {
                if (_lastInstanciateItemsUsed._currentItem == 13)
                {
                    _itemPrice = 400;
                    PareText.text = _itemPrice.ToString();
                }
                else if (_lastInstanciateItemsUsed._currentItem == 18)
                {
                    _itemPrice = 500;
                    PareText.text = _itemPrice.ToString();
                }
            }

            if (_lastInstanciateItemsUsed.JSONLevel1 == "hats")
            {
                if (_lastInstanciateItemsUsed._currentItem == 6)
                {
                    _itemPrice = 80;
                    PareText.text = _itemPrice.ToString();
                }
                else if (_lastInstanciateItemsUsed._currentItem == 16)
                {
                    _itemPrice = 190;
                    PareText.text = _itemPrice.ToString();
                }
                else if (_lastInstanciateItemsUsed._currentItem == 25)
                {
                    _itemPrice = 150;
                    PareText.text = _itemPrice.ToString();
                }
                else if (_lastInstanciateItemsUsed._currentItem == 29)
                {
                    _itemPrice = 90;
                    PareText.text = _itemPrice.ToString();
                }
            }
            if (_lastInstanciateItemsUsed.JSONLevel1 == "glasses")
            {
                if (_lastInstanciateItemsUsed._currentItem == 2)
                {
                    _itemPrice = 100;
                    PareText.text = _itemPrice.ToString();
                }
                else if (_lastInstanciateItemsUsed._currentItem == 10)
                {
                    _itemPrice = 220;
                    PareText.text = _itemPrice.ToString();
                }
            }
        }

    }

    public void OpenBuyforCoins()
    {
        BuyforCoins.SetActive(true);
        TekstLevel.text = _itemUnlockLevel.ToString();
        // Shows _itemPrice as it stands: the base price, unless OpenBuyNow has already raised it.
        PareText2.text = _itemPrice.ToString();
    }


    public void Close()
    {
        BuyNowPanel.SetActive(false);
        BuyNowButton.SetActive(true);
    }
    public void CloseCoinstoUnlock()
    {
        BuyforCoins.SetActive(false);
    }

    /// <summary>
    /// If a rewarded video is ready, it is shown with the placement string "Kupljeno". Otherwise
    /// the coin-purchase panel opens instead.
    /// </summary>
    public void watchtounlock()
    {
        if (adsUnity.IMA_rewardVideo == true)
        {
            adsUnity.ShowRewardVide0("Kupljeno");
            Debug.Log("Otvorio video");
        }
        else
        {
            OpenBuyforCoins();
            Debug.Log("Otvorio panel za coinse");
        }

    }

    /// <summary>
    /// Called for each item shown. _itemPrice and MoneyZaGore both start at the base price. The
    /// lock icon shows only when the player's level is below the unlock level; for example, level 5
    /// against unlock level 5 is unlocked.
    /// </summary>
    public void SetDisplayText(string _title, int _price, int _unlockLevel)
    {
        _itemPrice = _price;//price za za MoneyZaGore
        MoneyZaGore = _price;
        itemPriceText.text = _price.ToString();

        _itemUnlockLevel = _unlockLevel;
        if(Managers.Level.level >= _itemUnlockLevel){
            lockImage.SetActive(false);
        }else {
            lockImage.SetActive(true);
        }
        itemTitle.text = _title;
        itemUnlockLevelText.text = _unlockLevel.ToString();
    }

    /// <summary>
    /// The navigation sound plays before the container moves to the next or previous item.
    /// </summary>
    public void CallNextItem()
    {
        NextItem_func();
        _lastInstanciateItemsUsed.NextItem();
       
    }

    public void CallPreviousItem()
    {
        NextItem_func();
        _lastInstanciateItemsUsed.PreviousItem();
       
    }

    public void IDEEEE()
    {

           ZoviPanel();
    }

    /// <summary>
    /// Grants the current item without charging anything, then swaps the watch-to-unlock button for
    /// the select button and opens watchedPanel.
    /// </summary>
    public void ZoviPanel()
    {
        PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
        _lastInstanciateItemsUsed.isItemBought(true);
        watchedPanel.SetActive(true);
        watchToUnlock.SetActive(false);
        selectButton.SetActive(true);
    }

    public void OkPanel()
    {
        // Waives the coin check and deduction for the BuyItemCoins call inside Cekaj. watchedPanel
        // is hidden at once, while the coroutine is still running.
        skidaPare = false;
        StartCoroutine("Cekaj");
  
        watchedPanel.SetActive(false);
    }

    /// <summary>
    /// BuyItemCoins runs first, and with skidaPare false it takes its granting branch. SelectItem
    /// then runs once more after 0.2 seconds.
    /// </summary>
    IEnumerator Cekaj ()
    {
        BuyItemCoins();

        yield return new WaitForSeconds(0.2f);

        SelectItem();

       
        // AndroidJavaClass works only in the Android player, so the call on the current activity
        // is skipped in the editor. The using blocks release both Java references.
        if (!Application.isEditor)
        {
            using (AndroidJavaClass cls_UnityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))
            {
                using (AndroidJavaObject obj_Activity = cls_UnityPlayer.GetStatic<AndroidJavaObject>("currentActivity"))
                {
                    obj_Activity.Call("callFlurry_single", "VideoZaKape etc");
                }
            }
        }
    }

    /// <summary>
    /// The currency is chosen by sprite name. The first branch needs enough funds and the required
    /// level. The second branch skips the level check, but only while BuyNowPanel is open, using
    /// the price OpenBuyNow may have raised. If neither branch applies, the failure sound plays.
    /// The shop opens through SendMessage only when funds are short and skidaPare is true; a
    /// level-locked item bought with enough funds and the panel closed just gets the sound.
    /// </summary>
    public void BuyItem()
    {
        if (CoinGlavna.sprite.name == Coin.name)
        {
            Debug.Log("Coins");

            if (_itemPrice <= Managers.Coin.value && Managers.Level.level >= _itemUnlockLevel)
            {

                Managers.Coin.RemoveCoins(_itemPrice);
                PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
                _lastInstanciateItemsUsed.isItemBought(true);
                buyButton.SetActive(false);
                levelUnlockDisplay.SetActive(false);
                selectButton.SetActive(true);
                Global.clip = ImaPare;
                Global.Play();
                SelectItem();
                Buyed = 1;
            }
            else if (BuyNowPanel.activeInHierarchy && _itemPrice <= Managers.Coin.value)
            {

                Managers.Coin.RemoveCoins(_itemPrice);
                PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
                _lastInstanciateItemsUsed.isItemBought(true);
                buyButton.SetActive(false);
                levelUnlockDisplay.SetActive(false);
                selectButton.SetActive(true);
                Global.clip = ImaPare;
                Global.Play();
                SelectItem();
                Buyed = 1;
                BuyNowPanel.SetActive(false);
            }
            else
            {
                Buyed = 0;
                Global.clip = NemaPare;
                Global.Play();
                if (_itemPrice > Managers.Coin.value && skidaPare == true)
                {
                    GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
                }
            

            }
            skidaPare = true;
        }
        // Diamant
        else
        {
            // Same three-way logic as the coin branch, but it charges and checks DiamantCoins.
            Debug.Log("ovde");
            if (_itemPrice <= Managers.DiamantCoins.value && Managers.Level.level >= _itemUnlockLevel)
            {
             
                Debug.Log("ovde1");
                Managers.DiamantCoins.RemoveCoins(_itemPrice);
                PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
                _lastInstanciateItemsUsed.isItemBought(true);
                buyButton.SetActive(false);
                levelUnlockDisplay.SetActive(false);
                selectButton.SetActive(true);
                Global.clip = ImaPare;
                Global.Play();
                SelectItem();
                Buyed = 1;
            }
            else if (BuyNowPanel.activeInHierarchy && _itemPrice <= Managers.DiamantCoins.value)
            {

                Managers.DiamantCoins.RemoveCoins( _itemPrice);
                Debug.Log("ovde2");
                PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
                _lastInstanciateItemsUsed.isItemBought(true);
                buyButton.SetActive(false);
                levelUnlockDisplay.SetActive(false);
                selectButton.SetActive(true);
                Global.clip = ImaPare;
                Global.Play();
                SelectItem();
                Buyed = 1;
                 BuyNowPanel.SetActive(false);
            }
            else
            {
                Debug.Log("ovde3");
                Buyed = 0;
                Global.clip = NemaPare;
                Global.Play();
                if (_itemPrice > Managers.DiamantCoins.value && skidaPare == true)
                {
                    GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
                }
             
            }
            skidaPare = true;
        }
    }


    /// <summary>
    /// Grants and selects the item with no currency change, and leaves Buyed untouched.
    /// </summary>
    public void kupiVideo()
    {
        PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
        _lastInstanciateItemsUsed.isItemBought(true);
        watchToUnlock.SetActive(false);
        SelectItem();

    }



    /// <summary>
    /// Always charges Coin and never checks the unlock level. While skidaPare is false the first
    /// condition holds whatever the balance, and no coins are removed. Both granting branches also
    /// close BuyforCoins.
    /// </summary>
    public void BuyItemCoins()
    {
        if (_itemPrice <= Managers.Coin.value || skidaPare == false)
        {
           if(skidaPare == true ){Managers.Coin.RemoveCoins(_itemPrice);}
            
            PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore 
            _lastInstanciateItemsUsed.isItemBought(true);
            watchToUnlock.SetActive(false);
            BuyforCoins.SetActive(false);
            selectButton.SetActive(true);
            Global.clip = ImaPare;
            Global.Play();
            SelectItem();
            Buyed = 1;
            Debug.Log("  !    1");
        }
        else if (BuyforCoins.activeInHierarchy && _itemPrice <= Managers.Coin.value)
        {

            if (skidaPare == true) { Managers.Coin.RemoveCoins(_itemPrice); }

            PlayerPrefs.SetInt(_lastInstanciateItemsUsed.getCurrentItem().ID, 1);//restore item changed to Clicked
            _lastInstanciateItemsUsed.isItemBought(true);
            buyButton.SetActive(false);
            levelUnlockDisplay.SetActive(false);
            selectButton.SetActive(true);
            Global.clip = ImaPare;
            Global.Play();
            SelectItem();
            Buyed = 1;
             BuyforCoins.SetActive(false);
            Debug.Log("  !    2");
        }
        else
        {
            Buyed = 0;
            Global.clip = NemaPare;
            Global.Play();
            if (_itemPrice > Managers.Coin.value && skidaPare == true)
            {
                GameObject.Find("GameManagers").gameObject.SendMessage("OpenShop");
            }
            Debug.Log("  !    3");
        }
        skidaPare = true;
    }

    /// <summary>
    /// Plays the select clip, then lets the container apply the choice. The "Kupio" animation plays
    /// only while Managers.Room.Presvlacenje1 is active in the hierarchy.
    /// </summary>
    public void SelectItem()
    {
        Global.clip = Select;
        Global.Play();
        _lastInstanciateItemsUsed.SelectItem();
        if(Managers.Room.Presvlacenje1.activeInHierarchy){
            Managers.Player.anim.Play("Kupio");
        }

    }
    public void NextItem_func()
    {
        Global.clip = Next;
        Global.Play();

    }

    /// <summary>
    /// Hides the watch-to-unlock button and runs the same container loop that ArrangementMode runs
    /// on exit. Objects tagged item-container that lack an InstantiateItems component are skipped.
    /// </summary>
    public void VracajNormalno()
    {

        watchToUnlock.SetActive(false);

        var containers = GameObject.FindGameObjectsWithTag("item-container");

        foreach (GameObject container in containers)
        {
            var _instantiateItems = container.GetComponent<InstantiateItems>();

            if (_instantiateItems != null)
            {
                _instantiateItems.InstantiateSelectedItem();
                _instantiateItems.SaveItemsUsed();
            }
        }

    }


















    /// <summary>
    /// isActive true enters arrangement mode and false leaves it. Most objects are set to the
    /// opposite of isActive. Each call starts Stop, which sets MikControl.udarac for two seconds.
    /// The arrangement canvas is read from Managers.Room on every call, so it follows whichever
    /// room is current.
    /// </summary>
    public void ArrangementMode(bool isActive)
    {
        Managers.Room.HranaVrati();
        
        // Until PlayerPrefs has the "firstLaunch" key, the three kitchen icons stay hidden in both
        // modes.
        if (!PlayerPrefs.HasKey("firstLaunch")){
            Managers.Room.FriziderIkonicaKujna.SetActive(false);
            Managers.Room.CetkaIkonicaKujna.SetActive(false);
            Managers.Room.ReklamaIkonicaKujna.SetActive(false);
        }else{
            Managers.Room.FriziderIkonicaKujna.SetActive(!isActive);
            Managers.Room.CetkaIkonicaKujna.SetActive(!isActive);
            Managers.Room.ReklamaIkonicaKujna.SetActive(!isActive);
        }
        
        Kada.SetActive(!isActive);
        CetkaWc.SetActive(!isActive);
        CetkaSpavaca.SetActive(!isActive);
     
        StartCoroutine("Stop");
       
        SpavacaCanvas.SetActive(!isActive);
        
        isActiveArrangment = isActive;
        LivingRoomIkonice.SetActive(!isActive);
        _houseArrangementCanvas = Managers.Room.currentArrangementCanvas;
        playerUI.SetActive(!isActive);
        Sapun.SetActive(!isActive);
            _houseArrangementCanvas.SetActive(isActive);
            arrangementPanel.SetActive(false);
        enterArrangementButton.SetActive(false);

            Managers.Room.ArrangeIcon.SetActive(!isActive);
            exitArrangementButton.SetActive(isActive);
       

        // The character moves to PausePosition on every call. On exit, the room checks below move
        // it again.
        character.transform.position = Managers.Room.PausePosition;
        shower.SetActive(!isActive);
       
        foodCanvas.SetActive(!isActive);
        Hrana1.SetActive(!isActive);
        Hrana2.SetActive(!isActive);
        Hrana3.SetActive(!isActive);
        NAPITCI.SetActive(!isActive);
        Prekidac.SetActive(!isActive);
        Managers.Room.IkonicaReklamaSpavaca.SetActive(!isActive);


        if (isActive)

        {
            Managers.Room.Gift.SetActive(false);

        }

        if (isActive)
        {
            Managers.Room.Gift.SetActive(false);
            Managers.Player.anim.Play("Arrangment");
            playerUI.SetActive(false);
            enterArrangementButton.SetActive(false);
            EnterWardrobeMode.SetActive(false);
            Guitar.SetActive(false);
            MiniGames.SetActive(false);
        }
        else if (!isActiveArrangment)
        {
            // Hides the kitchen or bedroom pieces and clears the matching flag on Managers.Room,
            // so each set is hidden once per flag.
            if(Managers.Room.KliknuKujna){
                Managers.Level.StoKujna.SetActive(false);
                Managers.Level.ZidKujna.SetActive(false);
                Managers.Level.PodKujna.SetActive(false);
                Managers.Level.ProzoriKujna.SetActive(false);
                Managers.Room.KliknuKujna = false;
            }
            if(Managers.Room.KliknuSpavaca)
            {
                  Managers.Level.krevetBed.SetActive(false);
                Managers.Level.ZidBed.SetActive(false);
                Managers.Room.KliknuSpavaca = false;
            }
            playerUI.SetActive(true);
            enterArrangementButton.SetActive(true);

            // The rooms are tested in order: living room, kitchen, WC, bedroom, and only the first
            // active one is applied. The kitchen case leaves MiniGames as it was.
            if (Managers.Room.livingRoom.activeInHierarchy)
            {
                character.transform.position = Managers.Room.CharacterLivingRoomPostion;
                EnterWardrobeMode.SetActive(true);
                Guitar.SetActive(true);
                MiniGames.SetActive(true);

            }

            else if (Managers.Room.Kitchen.activeInHierarchy)
            {
                Managers.Room.Character.transform.position = Managers.Room.CharacterKitchenPostion;
                Managers.Player.anim.Play("Idle");
                EnterWardrobeMode.SetActive(false);
                Guitar.SetActive(false);

            }

            else if (Managers.Room.WC.activeInHierarchy)
            {
                character.transform.position = Managers.Room.CharacterWCPostion;
                EnterWardrobeMode.SetActive(false);
                Guitar.SetActive(false);
                MiniGames.SetActive(false);
            }
            else if(Managers.Room.BedRoom.activeInHierarchy)
            {
                character.transform.position = Managers.Room.CharacterBedRoomPostion;
                EnterWardrobeMode.SetActive(false);
                Guitar.SetActive(false);
                MiniGames.SetActive(false);
            }
        }


        // load data
        if (!isActive)
        {
            // check all the gameobjects that contains InstantiateItems class
            var containers = GameObject.FindGameObjectsWithTag("item-container");

            foreach (GameObject container in containers)
            {
                var _instantiateItems = container.GetComponent<InstantiateItems>();

                if (_instantiateItems != null)
                {
                    _instantiateItems.InstantiateSelectedItem();
                    _instantiateItems.SaveItemsUsed();
                }
            }
            // The bedroom animation depends on Managers.Player.isAwake, and it plays after the
            // containers are rebuilt.
            if(Managers.Room.BedRoom.activeInHierarchy)
            {
                if(Managers.Player.isAwake)
                {
                    Managers.Player.anim.Play("SpavacaIdleBudan");
                }else
                {
                    Managers.Player.anim.Play("SpavaSoba");
                }
            }
        }
    }

    /// <summary>
    /// Does nothing until the "firstLaunch" key exists in PlayerPrefs.
    /// </summary>
    public void EnterArangment()
    {
        if (PlayerPrefs.HasKey("firstLaunch"))
        {
            StartCoroutine(IconClick(0.0f));
        }
    }

    /// <summary>
    /// The icon animation and the sound start right away; ArrangementMode(true) runs only after the
    /// wait.
    /// </summary>
    IEnumerator IconClick(float delay)
    {
        ArangmentIcon.Play("klikCetka");
        Managers.Room.GlobalAudioSource.clip = Managers.Room.Boing;
        Managers.Room.GlobalAudioSource.Play();
        yield return new WaitForSeconds(delay);
        ArrangementMode(true);
    }

    /// <summary>
    /// If ArrangementMode is called at t=0 and again at t=1.5, the first coroutine clears the flag
    /// at t=2 while the second is still waiting, and the second clears it again at t=3.5.
    /// </summary>
    IEnumerator Stop()
    {
        MikControl.udarac = true;
        yield return new WaitForSeconds(2.0f);
        MikControl.udarac = false;
    }

}
