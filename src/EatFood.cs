/*
 * Consumes food released inside the character's eating trigger. While DragFood.KliknutMis is set,
 * the item's texture name picks the action. Ordinary food is looked up in
 * Managers.Database.allFoodList and restores eat value, or triggers a refusal at 95 or more. The
 * four potions fill one or all stats. Eaten food sets DragFood.Smanjuj so DragFood shrinks the
 * item, and HranaMars hides its mesh. Potions hide the mesh directly. A hidden mesh is what makes
 * DragFood.Cekaj reset the item and refill the inventory.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Pairs a container object with its count label. It is serializable so lists of it show in the
/// Inspector.
/// </summary>
[System.Serializable]
public class FoodContainer
{
    public GameObject container;
    public Text count;
}

public class EatFood : MonoBehaviour
{
    List<Food> _food;
    string _eatFoodID;
    public CharacterSoundPlayer status { get; private set; }
    bool _canBeHit = true;
    int _hitCNT;
    Coroutine _canBeHitCorutine;
    private Animator _anim;
    public static bool dalnestaje = false;
    GameObject _draggedFood;
    /// <summary>
    /// Set to 1 when food is eaten before the "firstLaunch" key exists.
    /// </summary>
    public static int daljepojeo = 0;
    public static bool TutorijalKupio;
    


    public void Start()
    {
        _anim = Managers.Player.anim;
    }


    /// <summary>
    /// Re-enables _canBeHit.
    /// </summary>
    public void ToogleCanBeHit()
    {
        _canBeHit = true;
    }

   

    /// <summary>
    /// Finds the dragged item by the name DragFood stored, hides its mesh after 0.04 s and stops
    /// the shrink.
    /// </summary>
    private IEnumerator HranaMars()
    {
        _draggedFood = GameObject.Find(DragFood.HranaKoja);
     
        yield return new WaitForSeconds(.04f);
        _draggedFood.GetComponent<MeshRenderer>().enabled = false;
        DragFood.Smanjuj = false;
    }
    public void OnTriggerStay(Collider other)
    {
        // OnTriggerStay fires on every physics step of overlap. The food branches clear
        // KliknutMis, so one release feeds only once.
        if (DragFood.KliknutMis == true)

        {
            print("Triggered, clo name: " + other.name);

            if (other.tag == "food")
            {
                Debug.Log("OVDEEEE");

                // Before the "firstLaunch" key exists, animator parameters are set to wake the
                // character and clear hunger.
                if (!PlayerPrefs.HasKey("firstLaunch")) {
                    Managers.Player.anim.SetInteger("Spava", 1);
                    Managers.Player.anim.SetInteger("gladan", 0);
                }
               
                _eatFoodID = other.gameObject.GetComponent<Renderer>().material.mainTexture.name;
                // Every non-potion texture takes the food path.
                if (_eatFoodID != "food-potions-3-Max-Potion" && _eatFoodID != "food-potions-1-Energy-Potion" && _eatFoodID != "food-potions-2-Hungry-Potion" && _eatFoodID != "food-potions-4-Sleep-Potion")
                {
                    if (Managers.Player.eat.value < 95f)
                    {
                        _food = Managers.Database.allFoodList;
                        // Linear search by ID. Every entry whose ID matches feeds once, and an ID
                        // not in the list does nothing.
                        for (int i = 0; i < _food.Count; i++)
                        {
                                        if (_food[i].ID == _eatFoodID)
                                        {
                                            // Before the "firstLaunch" key exists, food restores a
                                            // fixed 50 and "jeo" is saved as 1. After that, the
                                            // item's Restors value is used.
                                            if (!PlayerPrefs.HasKey("firstLaunch"))
                                            {
                                             daljepojeo = 1;
                                    PlayerPrefs.SetInt("jeo", 1);
                                    PlayerPrefs.Save();
                                            Managers.Player.eat.IncEatValue(50);
                                    DragFood.KliknutMis = false;
                                }
                                            else
                                            {
                                                Managers.Player.eat.IncEatValue(_food[i].Restors);
                                    Debug.Log(_food[i].Restors + "Procenat");
                                    DragFood.KliknutMis = false;
                                }

                                            // Starts the shrink in DragFood.Update, and HranaMars
                                            // hides the item shortly after.
                                            DragFood.Smanjuj = true;
                                            StartCoroutine("HranaMars");


                                // jedelepo picks the chewing variant: 1 for desserts, 2 for
                                // vegetables, 0 for everything else.
                                if (_eatFoodID == "food-desserts-1-Cake" || _eatFoodID == "food-desserts-2-Cookies" ||
                                                _eatFoodID == "food-desserts-3-Cup-Cake" || _eatFoodID == "food-desserts-4-Honey" ||
                                                _eatFoodID == "food-desserts-5-Ice-Cream" || _eatFoodID == "food-desserts-6-Pancakes" ||
                                                _eatFoodID == "food-desserts-7-Strawberry-Ice-Cream")
                                            {
                                                Managers.Player.anim.SetInteger("jedelepo", 1);
                                            }
                                            else if (_eatFoodID == "food-vegetables-5-Onion" || _eatFoodID == "food-vegetables-7-Pumpkin" ||
                                                     _eatFoodID == "food-vegetables-3-Carrots" || _eatFoodID == "food-vegetables-4-Corn" ||
                                                     _eatFoodID == "food-vegetables-6-Pappers" || _eatFoodID == "food-vegetables-8-Tomato")
                                            {
                                                Managers.Player.anim.SetInteger("jedelepo", 2);
                                            }
                                            else
                                            {
                                                Managers.Player.anim.SetInteger("jedelepo", 0);
                                            }

                                            _anim.Play("Zvace");

                                    }
                        }
                    }
                    else
                    {
                        // At 95 or more, the refusal plays unless a refusal state is already
                        // current.
                        if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("NeceDaJede"))
                        {
                            if (!Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("neceJedeKrajne"))
                            {
                                Debug.Log("Ovde");

                                _anim.Play("NeceDaJede");


                            }
                        }
                      
                    }
                }

                // Each potion branch applies only while its stat is below the cap, so repeated
                // trigger stays after the first use change nothing.
                if (_eatFoodID == "food-potions-4-Sleep-Potion" && Managers.Player.sleep.value < 100f)
                {
                   
                    Managers.Player.sleep.value = 100f;
                    Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
                    Managers.Player.sleep.SetPercentageText();
                    // Sets the value, then the slider, label and sleep update, so the UI matches
                    // the new 100.
                    Managers.Player.sleep.IncDecSleepValue();
                  
                        other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Zvace");
                }

                if (_eatFoodID == "food-potions-3-Max-Potion")
                {
                    // The Max potion acts if any one of the four stats is below 100 and sets all
                    // four to 100.
                    if (Managers.Player.eat.value < 100f || Managers.Player.wc.value < 100f ||
                        Managers.Player.play.value < 100f || Managers.Player.sleep.value < 100f)
                    {
                        
                            Managers.Player.eat.value = 100f;
                        Managers.Player.eat.slid.value = Managers.Player.eat.value;
                        Managers.Player.eat.SetPercentageText();

                        Managers.Player.sleep.value = 100f;
                        Managers.Player.sleep.slid.value = Managers.Player.sleep.value;
                        Managers.Player.sleep.SetPercentageText();
                        Managers.Player.sleep.IncDecSleepValue();

                        Managers.Player.wc.value = 100f;
                        // Here the WC slider is taken from sleep.value, which is already 100 at
                        // this point.
                        Managers.Player.wc.slid.value = Managers.Player.sleep.value;
                        Managers.Player.wc.SetPercentageText();

                        Managers.Player.play.value = 100f;
                        Managers.Player.play.slid.value = Managers.Player.play.value;
                        Managers.Player.play.SetPercentageText();

                        other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                        _anim.Play("Zvace");
                    }
                }

                if (_eatFoodID == "food-potions-1-Energy-Potion" && Managers.Player.play.value < 100f)
                {
                    
                        Managers.Player.play.value = 100f;
                    Managers.Player.play.slid.value = Managers.Player.play.value;
                    Managers.Player.play.SetPercentageText();
                        other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Zvace");
                }

                // Shares the 95 threshold with ordinary food, so a nearly full character cannot
                // drink it, while drinking it fills the value to 100.
                if (_eatFoodID == "food-potions-2-Hungry-Potion" && Managers.Player.eat.value < 95f)
                {
                   
                        Managers.Player.eat.value = 100f;
                    Managers.Player.eat.slid.value = Managers.Player.eat.value;
                    Managers.Player.eat.SetPercentageText();
                        other.gameObject.GetComponent<MeshRenderer>().enabled = false;
                    _anim.Play("Zvace");

                }
            }
        }
    }
}
