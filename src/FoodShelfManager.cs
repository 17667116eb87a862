/*
 * Fills three shelves of food slots with the items of one food category and switches between
 * categories. AddFood does the work: it turns the category name into a TextManager key for the
 * title, gets the category's items from Managers.Database, places each item in the next free slot
 * of the shelf its Shelf number names, hides leftover slots, moves slot 0's item to slot 1 on any
 * shelf with exactly two hidden slots, and writes the restore and price labels. Startup, the
 * goToShleft methods, CekjamE, PrvoDirketno, Direktno, NextShelf and PreviousShelf all zero the
 * three shelf counters and set the category index before calling AddFood, because AddFood uses
 * those counters as cursors that must start at zero. Category index 6 gets its own layout: labels
 * hidden, three fixed slots hidden, the potion objects moved and a different background material.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using System.Xml.Serialization;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// As an IGameManager it is started through Startup, which must run before any category method
/// because it computes the slot total that AddFood checks against.
/// </summary>
public class FoodShelfManager : MonoBehaviour, IGameManager {

    /// <summary>
    /// Nine currency icons, indices 0 to 8. The category methods set each one to
    /// Managers.Arrangement.Diamant or Coin, and NextShelf and PreviousShelf leave them as the last
    /// such method set them.
    /// </summary>
    public List<SpriteRenderer> Novcici;

    /// <summary>
    /// Category names. Each name is the key passed to Managers.Database.GetFoodList and the folder
    /// under Textures/food for item textures, and after formatting it becomes the TextManager key
    /// for the title. Index 6 selects AddFood's separate layout, so that layout can only appear if
    /// the array has at least seven entries.
    /// </summary>
    public string[] foodTypes;
    /// <summary>
    /// Indexed by an item's position in the category list. It is touched only for items past the
    /// total slot count, which are deactivated, so it needs an entry at each such position.
    /// </summary>
    public GameObject[] foodContainers;
    /// <summary>
    /// Slot objects of shelves 1 to 3. Each slot needs a Renderer, a MeshRenderer and a BuyFood
    /// component, and AddFood reads slots 0 to 2 of every shelf, so each array needs at least three
    /// entries.
    /// </summary>
    public GameObject[] foodShelf1;
    public GameObject[] foodShelf2;
    public GameObject[] foodShelf3;
    /// <summary>
    /// Price labels, three per shelf, in the order AddFood's price loop maps them to slots 0, 1 and
    /// 2. Some goToShleft methods overwrite them after AddFood.
    /// </summary>
    public TextMesh shelf1Price1;
    public TextMesh shelf1Price2;
    public TextMesh shelf1Price3;
    public TextMesh shelf2Price1;
    public TextMesh shelf2Price2;
    public TextMesh shelf2Price3;
    public TextMesh shelf3Price1;
    public TextMesh shelf3Price2;
    public TextMesh shelf3Price3;
    /// <summary>
    /// Restore labels. Every label on a shelf shows one shelf-wide value, taken from
    /// _shelf1Restors, _shelf2Restors or _shelf3Restors.
    /// </summary>
    public TextMesh shelf1Restors1;
    public TextMesh shelf1Restors2;
    public TextMesh shelf1Restors3;
    public TextMesh shelf2Restors1;
    public TextMesh shelf2Restors2;
    public TextMesh shelf2Restors3;
    public TextMesh shelf3Restors1;
    public TextMesh shelf3Restors2;
    public TextMesh shelf3Restors3;
    /// <summary>
    /// Shows the localized category title built by AddFood.
    /// </summary>
    public TextMesh FoodTypeDisplay;
    public GameObject foodPrefab;
    /// <summary>
    /// Objects that DestroyFoodFromCart destroys; nothing in this class adds to the list.
    /// </summary>
    public List<GameObject> foodInCart;
    public GameObject Background;
    /// <summary>
    /// EnergyPotion, MaxPotion, SleepPotion and HungryPotion are moved by AddFood between two fixed
    /// sets of local positions: one for category index 6 and one for all other categories.
    /// </summary>
    public GameObject EnergyPotion;
    public GameObject MaxPotion;
    public GameObject SleepPotion;
    public GameObject HungryPotion;

    /// <summary>
    /// Label objects that AddFood hides for category index 6 and shows for the others; Startup also
    /// shows them all.
    /// </summary>
    public GameObject ShelfPrice1_1;
    public GameObject ShelfPrice1_2;
    public GameObject ShelfPrice1_3;
    public GameObject ShelfPrice2_1;
    public GameObject ShelfPrice2_2;
    public GameObject ShelfPrice2_3;
    public GameObject ShelfPrice3_1;
    public GameObject ShelfPrice3_2;
    public GameObject ShelfPrice3_3;
    public GameObject ShelfRestor1_1;
    public GameObject ShelfRestor1_2;
    public GameObject ShelfRestor1_3;
    public GameObject ShelfRestor2_1;
    public GameObject ShelfRestor2_2;
    public GameObject ShelfRestor2_3;
    public GameObject ShelfRestor3_1;
    public GameObject ShelfRestor3_2;
    public GameObject ShelfRestor3_3;
    /// <summary>
    /// Image objects. Startup shows them all, the goToShleft methods show every one except
    /// P1Slika3, and CekjamE and PrvoDirketno hide them all. AddFood never touches them.
    /// </summary>
    public GameObject P1Slika1;
    public GameObject P1Slika2;
    public GameObject P1Slika3;
    public GameObject P2Slika1;
    public GameObject P2Slika2;
    public GameObject P2Slika3;
    public GameObject P3Slika1;
    public GameObject P3Slika2;
    public GameObject P3Slika3;

    /// <summary>
    /// Items of the current category, replaced on every AddFood call.
    /// </summary>
    private List<Food> _food;
    /// <summary>
    /// Category currently shown. NextShelf and PreviousShelf step from it, so every method that
    /// jumps to a category sets it first.
    /// </summary>
    private int _foodTypeIndex;
    /// <summary>
    /// Total number of slots on the three shelves, computed once in Startup. Items at or past this
    /// position in the category list are not placed.
    /// </summary>
    private int _shelfSpacesCnt;
    /// <summary>
    /// Per-shelf cursors. While AddFood places items, each holds the shelf's next free slot; when
    /// AddFood returns, each equals its shelf's length. They must therefore be zeroed before every
    /// AddFood call.
    /// </summary>
    private int _shelf1Cnt;
    private int _shelf2Cnt;
    private int _shelf3Cnt;
    /// <summary>
    /// These values are not cleared between calls, so a shelf with no item in the new category
    /// keeps the values from the previous category.
    /// </summary>
    private int _shelf1Price;
    private int _shelf2Price;
    private int _shelf3Price;
    /// <summary>
    /// Restore values, set and carried over between calls the same way as the prices above.
    /// </summary>
    private int _shelf1Restors;
    private int _shelf2Restors;
    private int _shelf3Restors;

    /// <summary>
    /// Every category-changing method except Startup assigns Click to this source and plays it.
    /// </summary>
    public AudioSource _Global;
    public AudioClip Click;

    /// <summary>
    /// Set to Started only at the end of Startup, after the first category has loaded.
    /// </summary>
    public ManagerStatus status { get; private set;}

    /// <summary>
    /// Shows every image and label object, sets the standard background, computes the slot total
    /// and loads category 0. The slot total must be set before AddFood runs; while it is still
    /// zero, every item falls into AddFood's overflow branch and nothing is placed.
    /// </summary>
    public void Startup()
    {
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(true);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);


        ShelfPrice1_1.SetActive(true);
        ShelfPrice1_2.SetActive(true);
        ShelfPrice1_3.SetActive(true);
        ShelfPrice2_1.SetActive(true);
        ShelfPrice2_2.SetActive(true);
        ShelfPrice2_3.SetActive(true);
        ShelfPrice3_1.SetActive(true);
        ShelfPrice3_2.SetActive(true);
        ShelfPrice3_3.SetActive(true);
        ShelfRestor1_1.SetActive(true);
        ShelfRestor1_2.SetActive(true);
        ShelfRestor1_3.SetActive(true);
        ShelfRestor2_1.SetActive(true);
        ShelfRestor2_2.SetActive(true);
        ShelfRestor2_3.SetActive(true);
        ShelfRestor3_1.SetActive(true);
        ShelfRestor3_2.SetActive(true);
        ShelfRestor3_3.SetActive(true);


        // AddFood sets the background again on every call: Potions for index 6 and BackStandard
        // otherwise.
        Background.GetComponent<Renderer>().material = Resources.Load("BackStandard", typeof(Material)) as Material;

        _foodTypeIndex = 0;
        // Example: with three slots per shelf this is 3 + 3 + 3 = 9.
        _shelfSpacesCnt = foodShelf1.Length + foodShelf2.Length + foodShelf3.Length;

        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;

        AddFood(0);
       
        status = ManagerStatus.Started;
    }

    /// <summary>
    /// Shows the category at foodTypeIndex, which must be a valid index into foodTypes. It expects
    /// the three shelf cursors at zero, fills slots in list order, hides the remaining slots, then
    /// writes the labels.
    /// </summary>
    public void AddFood(int foodTypeIndex)
    {
        string foodTypeTitle = foodTypes[foodTypeIndex];
        // A hyphenated name becomes two capitalized words joined by a space. Because the result is
        // upper-cased for the lookup, the key is the upper-case name with the hyphen turned into a
        // space: ice-cream gives Ice Cream, then the key ICE CREAM.
        if(foodTypeTitle.ToLower().IndexOf('-') != -1)
        {
            // Only the first two parts are used, so a-b-c gives the key A B. Each of those parts
            // needs at least one character, because Substring(0, 1) throws on an empty one.
            string[] delimiterSufix = foodTypeTitle.Split(new char[] {'-'});
            foodTypeTitle = delimiterSufix[0].Substring(0, 1).ToUpper() + delimiterSufix[0].Substring(1) + " " + delimiterSufix[1].Substring(0, 1).ToUpper() + delimiterSufix[1].Substring(1);
            FoodTypeDisplay.text = TextManager.GetText(foodTypeTitle.ToUpper());
        }
        else
        {
            // Example: fruit gives Fruit, then the key FRUIT. An empty name makes Substring throw.
            foodTypeTitle = foodTypeTitle.Substring(0, 1).ToUpper() + foodTypeTitle.Substring(1);
            FoodTypeDisplay.text = TextManager.GetText(foodTypeTitle.ToUpper());
        }

        // Items are fetched by the raw category name, not by the formatted title.
        _food = Managers.Database.GetFoodList(foodTypes[foodTypeIndex]);

        for (int i = 0; i < _food.Count; i++)
        {
            // Only the total across the three shelves is checked here. A single shelf's cursor is
            // not bounded, so the items with one Shelf number must not outnumber that shelf's
            // slots.
            if (i >= _shelfSpacesCnt)
            {
                foodContainers[i].SetActive(false);
                print("!!! THERE IS MORE FOOD THEN CAN FIT ON SHELFS !!!");
                print("_food.Count: " + _food.Count);
            }
            else
            {
                // The item's Shelf value, 1 to 3, picks the shelf, and that shelf's running cursor
                // picks the slot. Example: Shelf values 1, 2, 1 put the items in foodShelf1[0],
                // foodShelf2[0] and foodShelf1[1]. Any other Shelf value only prints an error, and
                // that item is not shown.
                switch (_food[i].Shelf)
                {
                    case 1:
                        // The texture is loaded from Resources at Textures/food/<category>/<ID>;
                        // if no such asset exists, the cast yields a null texture.
                        foodShelf1[_shelf1Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
                        foodShelf1[_shelf1Cnt].GetComponent<MeshRenderer>().enabled = true;
                        // The slot's BuyFood gets its own Food built from the item's fields, not
                        // the list entry itself.
                        foodShelf1[_shelf1Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
                        // Only the last item placed on each shelf sets its price and restore
                        // value, so every restore label on a shelf shows that one item's number;
                        // items on one shelf are assumed to share them.
                        _shelf1Price = _food[i].Price;
                        _shelf1Restors = _food[i].Restors;
                        _shelf1Cnt++;
                        break;
                    case 2:
                        foodShelf2[_shelf2Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
                        foodShelf2[_shelf2Cnt].GetComponent<MeshRenderer>().enabled = true;
                        foodShelf2[_shelf2Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
                        _shelf2Price = _food[i].Price;
                        _shelf2Restors = _food[i].Restors;
                        _shelf2Cnt++;
                        break;
                    case 3:
                        foodShelf3[_shelf3Cnt].GetComponent<Renderer>().material.mainTexture = Resources.Load("Textures/food/" + foodTypes[foodTypeIndex] + "/" + _food[i].ID, typeof(Texture)) as Texture;
                        foodShelf3[_shelf3Cnt].GetComponent<MeshRenderer>().enabled = true;
                        foodShelf3[_shelf3Cnt].GetComponent<BuyFood>().food = new Food(_food[i].ID, _food[i].Title, _food[i].LevelUnlock, _food[i].Price, _food[i].Restors, _food[i].Shelf);
                        _shelf3Price = _food[i].Price;
                        _shelf3Restors = _food[i].Restors;
                        _shelf3Cnt++;
                        break;
                    default:
                        print("shelf error");
                        break;
                }

            }
        }




        // Category index 6 layout. Both branches run before the cursor loops below, so those loops
        // still hide every slot past each shelf's cursor.
        if (foodTypeIndex == 6)
        {

            ShelfPrice1_1.SetActive(false);
            ShelfPrice1_2.SetActive(false);
            ShelfPrice1_3.SetActive(false);
            ShelfPrice2_1.SetActive(false);
            ShelfPrice2_2.SetActive(false);
            ShelfPrice2_3.SetActive(false);
            ShelfPrice3_1.SetActive(false);
            ShelfPrice3_2.SetActive(false);
            ShelfPrice3_3.SetActive(false);
            ShelfRestor1_1.SetActive(false);
            ShelfRestor1_2.SetActive(false);
            ShelfRestor1_3.SetActive(false);
            ShelfRestor2_1.SetActive(false);
            ShelfRestor2_2.SetActive(false);
            ShelfRestor2_3.SetActive(false);
            ShelfRestor3_1.SetActive(false);
            ShelfRestor3_2.SetActive(false);
            ShelfRestor3_3.SetActive(false);
            // Bumps the shelf 2 counter past one slot before the hiding loops run; that slot is
            // hidden by fixed index below. Example: with 3 slots and one shelf-2 item, the counter
            // becomes 2 and the loop below hides slot index 2.
            _shelf2Cnt++;
            // Fixed local positions for the potion objects in this layout; the else branch moves
            // them back to a second fixed set.
            EnergyPotion.transform.localPosition = new Vector3(-0.624003f, -0.3556004f, -0.691556f);

            SleepPotion.transform.localPosition = new Vector3(-0.2800007f, -0.0109968f, -0.7235413f);

            HungryPotion.transform.localPosition = new Vector3(-0.615992f, -0.002000809f, -0.7235565f);

            MaxPotion.transform.localPosition = new Vector3(-0.277004f, -0.004999161f, -0.7235489f);

            // These three slots are hidden whether or not an item was placed in them.
            foodShelf2[1].GetComponent<MeshRenderer>().enabled = false;
            foodShelf2[2].GetComponent<MeshRenderer>().enabled = false;
            foodShelf3[2].GetComponent<MeshRenderer>().enabled = false;

            Background.GetComponent<Renderer>().material = Resources.Load("Potions", typeof(Material)) as Material;
        }
        else
        {
            EnergyPotion.transform.localPosition = new Vector3(-0.4352989f, -0.038f, -0.6919556f);

            SleepPotion.transform.localPosition = new Vector3(-0.453f, -0.02499962f, -0.7235413f);

            HungryPotion.transform.localPosition = new Vector3(-0.16653f, -0.052736f, -0.72356f);

            MaxPotion.transform.localPosition = new Vector3(-0.45296f, -0.05470085f, -0.72355f);
            // The labels are shown again here in case the previous call used the index-6 layout.
            ShelfPrice1_1.SetActive(true);
            ShelfPrice1_2.SetActive(true);
            ShelfPrice1_3.SetActive(true);
            ShelfPrice2_1.SetActive(true);
            ShelfPrice2_2.SetActive(true);
            ShelfPrice2_3.SetActive(true);
            ShelfPrice3_1.SetActive(true);
            ShelfPrice3_2.SetActive(true);
            ShelfPrice3_3.SetActive(true);
            ShelfRestor1_1.SetActive(true);
            ShelfRestor1_2.SetActive(true);
            ShelfRestor1_3.SetActive(true);
            ShelfRestor2_1.SetActive(true);
            ShelfRestor2_2.SetActive(true);
            ShelfRestor2_3.SetActive(true);
            ShelfRestor3_1.SetActive(true);
            ShelfRestor3_2.SetActive(true);
            ShelfRestor3_3.SetActive(true);
            // The three slots the index-6 layout hides are re-enabled before the cursor loops run,
            // so they stay visible only if an item was placed in them.
            foodShelf2[1].GetComponent<MeshRenderer>().enabled = true;
            foodShelf2[2].GetComponent<MeshRenderer>().enabled = true;
            foodShelf3[2].GetComponent<MeshRenderer>().enabled = true;
            Background.GetComponent<Renderer>().material = Resources.Load("BackStandard", typeof(Material)) as Material;
        }
        // Each loop advances the cursor before hiding, so it hides every index from the cursor's
        // starting value to the last slot and leaves the cursor equal to the shelf length.
        // Example: with 3 slots and 1 item, slots 1 and 2 are hidden and the cursor ends at 3.
        while (_shelf1Cnt < foodShelf1.Length)
        {
            _shelf1Cnt++;
            foodShelf1[_shelf1Cnt - 1].GetComponent<MeshRenderer>().enabled = false;
        }
        // Each shelf's slots past its last item are hidden, so no slot keeps an earlier
        // category's food.
        while (_shelf2Cnt < foodShelf2.Length)
        {
            _shelf2Cnt++;
            foodShelf2[_shelf2Cnt - 1].GetComponent<MeshRenderer>().enabled = false;
        }
        while (_shelf3Cnt < foodShelf3.Length)
        {
            _shelf3Cnt++;
            foodShelf3[_shelf3Cnt - 1].GetComponent<MeshRenderer>().enabled = false;
        }

        // Counts the hidden slots on each shelf. When exactly two are hidden, slot 0's texture and
        // food are copied to slot 1, slot 0 is hidden and slot 1 is shown. Example: a 3-slot shelf
        // with one item at slot 0 has slots 1 and 2 hidden, so that item is shown in slot 1
        // instead. The copy always comes from slot 0.
        int counterDijelovi = 0;
        for (int a = 0; a < foodShelf1.Length; a++)
        {
            if (foodShelf1[a].GetComponent<MeshRenderer>().enabled == false)
            {
                counterDijelovi++;
            }
        }
        if (counterDijelovi == 2)
        {
            foodShelf1[1].GetComponent<Renderer>().material.mainTexture = foodShelf1[0].GetComponent<Renderer>().material.mainTexture;

            foodShelf1[1].GetComponent<BuyFood>().food = foodShelf1[0].GetComponent<BuyFood>().food;

            foodShelf1[0].GetComponent<MeshRenderer>().enabled = false;
            foodShelf1[1].GetComponent<MeshRenderer>().enabled = true;
        }

        // Same check for shelf 2. In the index-6 layout, slots 1 and 2 are hidden there by fixed
        // index, so with one or two items on shelf 2, slot 0's item ends up shown in slot 1.
        counterDijelovi = 0;
        for (int a = 0; a < foodShelf2.Length; a++)
        {
            if (foodShelf2[a].GetComponent<MeshRenderer>().enabled == false)
            {
                counterDijelovi++;
            }
        }
        if (counterDijelovi == 2)
        {
            foodShelf2[1].GetComponent<Renderer>().material.mainTexture = foodShelf2[0].GetComponent<Renderer>().material.mainTexture;

            foodShelf2[1].GetComponent<BuyFood>().food = foodShelf2[0].GetComponent<BuyFood>().food;

            foodShelf2[0].GetComponent<MeshRenderer>().enabled = false;
            foodShelf2[1].GetComponent<MeshRenderer>().enabled = true;
        }

        counterDijelovi = 0;
        for (int a = 0; a < foodShelf3.Length; a++)
        {
            if (foodShelf3[a].GetComponent<MeshRenderer>().enabled == false)
            {
                counterDijelovi++;
            }
        }
        if (counterDijelovi == 2)
        {
            foodShelf3[1].GetComponent<Renderer>().material.mainTexture = foodShelf3[0].GetComponent<Renderer>().material.mainTexture;

            foodShelf3[1].GetComponent<BuyFood>().food = foodShelf3[0].GetComponent<BuyFood>().food;

            foodShelf3[0].GetComponent<MeshRenderer>().enabled = false;
            foodShelf3[1].GetComponent<MeshRenderer>().enabled = true;
        }
        // Each restore label on a shelf shows that shelf's one value as a plus sign, the number
        // and a percent sign; a value of 15 shows as +15%.
        shelf1Restors1.text = "+" + _shelf1Restors + "%";
        shelf1Restors2.text = "+" + _shelf1Restors + "%"; ;
        shelf1Restors3.text = "+" + _shelf1Restors + "%";
        shelf2Restors1.text = "+" + _shelf2Restors + "%";
        shelf2Restors2.text = "+" + _shelf2Restors + "%"; ;
        shelf2Restors3.text = "+" + _shelf2Restors + "%"; ;
        shelf3Restors1.text = "+" + _shelf3Restors + "%";
        shelf3Restors2.text = "+" + _shelf3Restors + "%"; ;
        shelf3Restors3.text = "+" + _shelf3Restors + "%"; ;
        // Each price label shows the price of the food its slot sells, the one buying takes.
        TextMesh[] cene = { shelf1Price1, shelf1Price2, shelf1Price3, shelf2Price1, shelf2Price2, shelf2Price3, shelf3Price1, shelf3Price2, shelf3Price3 };
        for (int a = 0; a < cene.Length; a++)
        {
            // Labels 0 to 2 map to shelf 1, 3 to 5 to shelf 2, and 6 to 8 to shelf 3, each at slot
            // a % 3; label 4, for example, reads foodShelf2[1]. Hidden slots are read too, so each
            // slot's BuyFood must already hold a food, and a hidden slot's label shows the price
            // of the food it last held.
            GameObject[] polica = a < 3 ? foodShelf1 : a < 6 ? foodShelf2 : foodShelf3;
            cene[a].text = polica[a % 3].GetComponent<BuyFood>().food.Price.ToString();
        }
    }

    /// <summary>
    /// Switches to category 0 and deactivates Managers.Room.KujnaBiraj. After AddFood, it
    /// overwrites the price labels: shelf1Price1 gets the fixed text 4, and every other label gets
    /// its shelf-wide price. These writes must come after AddFood, whose price loop would otherwise
    /// replace them. Novcici[0] gets the Diamant sprite and the rest get Coin.
    /// </summary>
    public void goToShleft1()
    {

        Debug.Log("Dessert");
        Managers.Room.KujnaBiraj.SetActive(false);
        Debug.Log("Shelf1");
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 0;
        Novcici[0].sprite = Managers.Arrangement.Diamant;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;

        AddFood(_foodTypeIndex);
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);
        shelf1Price1.text = "4";
        shelf1Price2.text = _shelf1Price.ToString();
        shelf1Price3.text = _shelf1Price.ToString();
        shelf2Price1.text = _shelf2Price.ToString();
        shelf2Price2.text = _shelf2Price.ToString();
        shelf2Price3.text = _shelf2Price.ToString();
        shelf3Price1.text = _shelf3Price.ToString();
        shelf3Price2.text = _shelf3Price.ToString();
        shelf3Price3.text = _shelf3Price.ToString();

    }

    /// <summary>
    /// Same steps as goToShleft1 for category 1, with shelf1Price1 fixed at 2. The icons are set
    /// after the labels here, which changes nothing because AddFood does not touch them.
    /// </summary>
    public void goToShleft2()
    {
        Debug.Log("Shelf2");
      
        Managers.Room.KujnaBiraj.SetActive(false);
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 1;


        AddFood(_foodTypeIndex);
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);
        shelf1Price1.text = "2";
        shelf1Price2.text = _shelf1Price.ToString();
        shelf1Price3.text = _shelf1Price.ToString();
        shelf2Price1.text = _shelf2Price.ToString();
        shelf2Price2.text = _shelf2Price.ToString();
        shelf2Price3.text = _shelf2Price.ToString();
        shelf3Price1.text = _shelf3Price.ToString();
        shelf3Price2.text = _shelf3Price.ToString();
        shelf3Price3.text = _shelf3Price.ToString();
        Novcici[0].sprite = Managers.Arrangement.Diamant;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
    }

    /// <summary>
    /// Category 2. It does not rewrite the price labels after AddFood, so they keep the per-slot
    /// prices AddFood wrote, and every icon is set to Coin. The images and icons are set before
    /// AddFood, which leaves them alone.
    /// </summary>
    public void goToShleft3()
    {
        Debug.Log("Shelf3");
        
        Managers.Room.KujnaBiraj.SetActive(false);
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 2;
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);
        Novcici[0].sprite = Managers.Arrangement.Coin;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Category 3. Here shelf1Price2, not shelf1Price1, gets a fixed value, 3, and Novcici[1]
    /// rather than Novcici[0] gets the Diamant sprite.
    /// </summary>
    public void goToShleft4()
    {
        Debug.Log("Shelf4");
       
        Managers.Room.KujnaBiraj.SetActive(false);
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 3;
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);

        AddFood(_foodTypeIndex);
        shelf1Price1.text = _shelf1Price.ToString();
        shelf1Price2.text = "3";
        shelf1Price3.text = _shelf1Price.ToString();
        shelf2Price1.text = _shelf2Price.ToString();
        shelf2Price2.text = _shelf2Price.ToString();
        shelf2Price3.text = _shelf2Price.ToString();
        shelf3Price1.text = _shelf3Price.ToString();
        shelf3Price2.text = _shelf3Price.ToString();
        shelf3Price3.text = _shelf3Price.ToString();

        Novcici[0].sprite = Managers.Arrangement.Coin;
        Novcici[1].sprite = Managers.Arrangement.Diamant;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
    }


    /// <summary>
    /// Category 4, with shelf1Price1 fixed at 6 and Novcici[0] set to Diamant.
    /// </summary>
    public void goToShleft5()
    {
        Debug.Log("Shelf5");
        
        Managers.Room.KujnaBiraj.SetActive(false);
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 4;
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);
        AddFood(_foodTypeIndex);
        shelf1Price1.text = "6";
        shelf1Price2.text = _shelf1Price.ToString();
        shelf1Price3.text = _shelf1Price.ToString();
        shelf2Price1.text = _shelf2Price.ToString();
        shelf2Price2.text = _shelf2Price.ToString();
        shelf2Price3.text = _shelf2Price.ToString();
        shelf3Price1.text = _shelf3Price.ToString();
        shelf3Price2.text = _shelf3Price.ToString();
        shelf3Price3.text = _shelf3Price.ToString();
        Novcici[0].sprite = Managers.Arrangement.Diamant;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
    }

    /// <summary>
    /// Category 5. Like goToShleft3, it keeps AddFood's per-slot price labels and sets every icon
    /// to Coin.
    /// </summary>
    public void goToShleft6()
    {
        Debug.Log("Shelf6");
        
        Managers.Room.KujnaBiraj.SetActive(false);
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 5;
        P1Slika1.SetActive(true);
        P1Slika2.SetActive(true);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(true);
        P2Slika2.SetActive(true);
        P2Slika3.SetActive(true);
        P3Slika1.SetActive(true);
        P3Slika2.SetActive(true);
        P3Slika3.SetActive(true);
        Novcici[0].sprite = Managers.Arrangement.Coin;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Acts only when PlayerPrefs holds a firstLaunch key; it then starts CekjamE by name, so
    /// renaming that method without changing this string stops the coroutine from starting.
    /// </summary>
    public void goToShleft7()
    {

        if (PlayerPrefs.HasKey("firstLaunch"))
        {
            StartCoroutine("CekjamE");
        }
        else
        {
        }

    }
    /// <summary>
    /// Shows category 0 with every image hidden, waits 0.3 seconds, then deactivates
    /// Managers.Room.KujnaBiraj and shows category 6. The cursors are zeroed again before the
    /// second AddFood because the first call leaves them at the shelf lengths. The images stay
    /// hidden after the wait, since nothing here shows them again.
    /// </summary>
    private IEnumerator CekjamE()
    {
        Novcici[0].sprite = Managers.Arrangement.Coin;
        Novcici[1].sprite = Managers.Arrangement.Coin;
        Novcici[2].sprite = Managers.Arrangement.Coin;
        Novcici[3].sprite = Managers.Arrangement.Coin;
        Novcici[4].sprite = Managers.Arrangement.Coin;
        Novcici[5].sprite = Managers.Arrangement.Coin;
        Novcici[6].sprite = Managers.Arrangement.Coin;
        Novcici[7].sprite = Managers.Arrangement.Coin;
        Novcici[8].sprite = Managers.Arrangement.Coin;
        Debug.Log("Shelf7");
        
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 0;
        AddFood(_foodTypeIndex);
        P1Slika1.SetActive(false);
        P1Slika2.SetActive(false);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(false);
        P2Slika2.SetActive(false);
        P2Slika3.SetActive(false);
        P3Slika1.SetActive(false);
        P3Slika2.SetActive(false);
        P3Slika3.SetActive(false);
        // WaitForSeconds counts scaled time, so while Time.timeScale is zero the rest of the
        // coroutine does not run.
        yield return new WaitForSeconds(0.3f);
        Managers.Room.KujnaBiraj.SetActive(false);
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 6;
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Shows category 0 with every image hidden, the same first step as CekjamE but without the
    /// wait and without touching the icons or Managers.Room.KujnaBiraj.
    /// </summary>
    public void PrvoDirketno()
    {
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 0;
        AddFood(_foodTypeIndex);
        P1Slika1.SetActive(false);
        P1Slika2.SetActive(false);
        P1Slika3.SetActive(false);
        P2Slika1.SetActive(false);
        P2Slika2.SetActive(false);
        P2Slika3.SetActive(false);
        P3Slika1.SetActive(false);
        P3Slika2.SetActive(false);
        P3Slika3.SetActive(false);
    }
    /// <summary>
    /// Jumps straight to category 6 without changing the images, the icons or
    /// Managers.Room.KujnaBiraj.
    /// </summary>
    public void Direktno()
    {
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        _foodTypeIndex = 6;
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Steps to the next category, wrapping from the last index to 0; with seven names, index 6
    /// goes to 0. No goToShleft price override is reapplied, so the price labels show AddFood's
    /// per-slot prices, and the icons and images keep their last state.
    /// </summary>
    public void NextShelf()
    {
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;

        if (_foodTypeIndex < foodTypes.Length - 1)
        {
            _foodTypeIndex++;
        }
        else
        {
            _foodTypeIndex = 0;
        }
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Steps back, wrapping from 0 to the last index; with seven names, 0 goes to 6 and so shows
    /// the index-6 layout.
    /// </summary>
    public void PreviousShelf()
    {
        _Global.clip = Click;
        _Global.Play();
        _shelf1Cnt = 0;
        _shelf2Cnt = 0;
        _shelf3Cnt = 0;
        if (_foodTypeIndex > 0)
        {
            _foodTypeIndex--;
        }
        else
        {
            _foodTypeIndex = foodTypes.Length - 1;

        }
        AddFood(_foodTypeIndex);
    }

    /// <summary>
    /// Destroys every object in foodInCart, then empties the list so a later call does not reach
    /// the same objects again. Unity performs the destruction after the current update loop, so the
    /// objects still exist for the rest of this frame.
    /// </summary>
    public void DestroyFoodFromCart()
    {

        for (int i = 0; i < foodInCart.Count; i++)
        {
            Destroy(foodInCart[i]);
        }
        foodInCart.Clear();

    }
}
