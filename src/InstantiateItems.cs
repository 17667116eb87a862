/*
 * Lets the player browse one category of Items, chosen by JSONLevel1 under JSONLevel0 and loaded
 * from Managers.Database, and shows the item at _currentItem either as a spawned child prefab or
 * as a texture on one or two materials. CicleItems, NextItem and PreviousItem move the index with
 * wrap-around and play an animation when Managers.Player.anim is in state "IdlePresvlacenje". They
 * also switch the CoinGlavna sprite between Coin and Diamant for particular indices, then call
 * InstantiateItem, which sets which arrangement-panel buttons are visible. _selectedItem is stored
 * in PlayerPrefs under a key built from both JSON levels and uniqueID: Awake reads it and
 * SaveItemsUsed writes it. The static spinnerje flag is set true only when NextItem or
 * PreviousItem runs in the "spiner" category.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class InstantiateItems : MonoBehaviour {
	public string JSONLevel0;
	public string JSONLevel1;
	/// <summary>
	/// Part of the PlayerPrefs key, so two components with the same JSONLevel0 and JSONLevel1 keep
	/// separate selections when their uniqueID differs.
	/// </summary>
	public int uniqueID;
	/// <summary>
	/// InstantiateDefaultItem acts only when this is 1, and then uses index 0.
	/// </summary>
	public int defaultItem;
	[HideInInspector]
	public int _currentItem, _selectedItem;
	public List<Item> _items;
	/// <summary>
	/// These pick InstantiateItem's display path. _setMaterialOnly swaps textures instead of
	/// spawning a prefab, _twoMaterials writes the same texture into both materials, and NoviWC
	/// loads the prefab from the NoviWc folder.
	/// </summary>
	public bool _setMaterialOnly, _twoMaterials,NoviWC;
	public Material _material,_material2;
	private GameObject _item;
	private ArrangementManager _arrangementManager;
	private string _currentItemPrefs, _selectedItemPrefs;
	private GameObject _houseArrangementPanel;
	/// <summary>
	/// Toggles 0, 1, 0, … on each step in the clothes, fur and maska branches: 0 plays
	/// "PresvlacenjeStrelica" and 1 plays "asset novi". The counter is shared by all three browsing
	/// methods.
	/// </summary>
	int BrojacOdeca = 0;
    /// <summary>
    /// Static, so one value is shared by every InstantiateItems instance; Awake on any instance
    /// resets it.
    /// </summary>
    public static bool spinnerje;

	public void Awake () {
        spinnerje = false;
		// For example, JSONLevel0 "wardrobe", JSONLevel1 "hats" and uniqueID 3 give the key
		// "wardrobe.hats.3._selectedItem".
		_selectedItemPrefs = JSONLevel0 + "." + JSONLevel1 + "." + uniqueID + "._selectedItem";
		// Falls back to index 0 when nothing has been saved yet, and browsing starts from the
		// saved choice.
		_selectedItem = PlayerPrefs.GetInt(_selectedItemPrefs, 0);
		_currentItem = _selectedItem;
		// Awake needs Managers.Arrangement and Managers.Database ready. The panel stays hidden
		// until CicleItems shows it.
		_arrangementManager = Managers.Arrangement;
		_houseArrangementPanel = _arrangementManager.arrangementPanel;
		_houseArrangementPanel.SetActive(false);
		_items = Managers.Database.GetItemList(JSONLevel0, JSONLevel1);

        // Without a "firstLaunch" key, the current selection is only written back and nothing is
        // spawned; otherwise the saved selection is displayed.
        if(!PlayerPrefs.HasKey("firstLaunch"))
        {
            SaveItemsUsed();
        }
        else
        {
            InstantiateSelectedItem(); 
        }
        
	}

	/// <summary>
	/// Advances one item like NextItem does, but also calls VracajNormalno on both managers, plays
	/// the NexTRoom clip, shows the panel and registers this component as the arrangement manager's
	/// _lastInstanciateItemsUsed.
	/// </summary>
	public void CicleItems() {
		
	
			
			Debug.Log (_currentItem);

			// Wraps at the end of the list: with 5 items, index 4 goes to 0. With an empty list
			// the index becomes 0 and the item lookup in InstantiateItem throws.
			if (_currentItem >= _items.Count - 1) {
				_currentItem = 0;
			} else {
				_currentItem++;

			}

			Managers.Arrangement.VracajNormalno ();
			Managers.Wardrobe.VracajNormalno ();

			if (JSONLevel1.Equals ("clothes")) {

				Debug.Log (_currentItem);
				spinnerje = false;

				// The animation only starts if the base layer is in "IdlePresvlacenje", but
				// BrojacOdeca advances either way, so a skipped animation still flips the
				// alternation.
				if (BrojacOdeca == 0) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("PresvlacenjeStrelica");
					}
				} else if (BrojacOdeca == 1) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("asset novi");
					}
				}
            

            BrojacOdeca++;


            if (BrojacOdeca > 1) {
					BrojacOdeca = 0;

				}

            // In clothes, indices 13 and 18 show the Diamant sprite and every other index shows
            // Coin.
            if(_currentItem == 13)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }else if(_currentItem == 18)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }
            else
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
            }

			} else if (JSONLevel1.Equals ("fur")) {

				spinnerje = false;

				if (BrojacOdeca == 0) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("PresvlacenjeStrelica");
					}
				} else if (BrojacOdeca == 1) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("asset novi");
					}
				}

            BrojacOdeca++;

            if (BrojacOdeca > 1) {
					BrojacOdeca = 0;

				}
            Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;

			} else if (JSONLevel1.Equals ("maska")) {
				spinnerje = false;

				if (BrojacOdeca == 0) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("PresvlacenjeStrelica");
					}
				} else if (BrojacOdeca == 1) {
					if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
						Managers.Player.anim.Play ("asset novi");
					}
				}

            BrojacOdeca++;

            if (BrojacOdeca > 1) {
					BrojacOdeca = 0;

				}
            Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}

        else if (JSONLevel1.Equals("hats")) {
				Debug.Log (_currentItem);
				spinnerje = false;
            if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("IdlePresvlacenje") ) {
					Managers.Player.anim.Play ("kape asset");

				}

            // In hats, indices 6, 16, 25 and 29 show Diamant.
            if (_currentItem == 6)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }else if (_currentItem == 16)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }else if (_currentItem == 25)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }else if (_currentItem == 29)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }
            else
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
            }

			} else if (JSONLevel1.Equals ("glasses")) {

            // In glasses, indices 2 and 10 show Diamant. This branch leaves spinnerje and the
            // animation untouched.
            if (_currentItem == 2)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }
            else if(_currentItem == 10)
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
            }
            else
            {
                Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
            }

            Debug.Log (_currentItem);
			} else {
            Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
            spinnerje = false;
			}

        // Uses the shared GlobalAudioSource, so this replaces whatever clip it was playing.
        Managers.Room.GlobalAudioSource.clip = Managers.Room.NexTRoom;
        Managers.Room.GlobalAudioSource.Play();

			InstantiateItem (_currentItem);
			_houseArrangementPanel.SetActive(true);
			// Registers only on cycling; NextItem and PreviousItem do not update this reference.
			_arrangementManager._lastInstanciateItemsUsed = this;
	}

	/// <summary>
	/// Repeats CicleItems' wrap and category handling without the audio, reset or panel steps. It
	/// adds a "spiner" branch that sets spinnerje, plays "biraj spiner" and leaves the CoinGlavna
	/// sprite unchanged.
	/// </summary>
	public void NextItem() {
		if(_currentItem >= _items.Count - 1) {
			_currentItem = 0;

		} else { _currentItem++;
		}

		if (JSONLevel1.Equals ("clothes")) {

			spinnerje = false;

			if (BrojacOdeca == 0) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("PresvlacenjeStrelica");
				}
			} else if (BrojacOdeca == 1) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("asset novi");
				}
			}
			BrojacOdeca++;


			if (BrojacOdeca > 1) {
				BrojacOdeca = 0;

			}
			if (_currentItem == 13)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else if(_currentItem == 18)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}

		} else if (JSONLevel1.Equals ("fur")) {
			spinnerje = false;



			if (BrojacOdeca == 0) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("PresvlacenjeStrelica");
				}
			} else if (BrojacOdeca == 1) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("asset novi");
				}
			}
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;

			BrojacOdeca++;

			if (BrojacOdeca > 1) {
				BrojacOdeca = 0;

			}

		} else if (JSONLevel1.Equals ("maska")) {
			spinnerje = false;

			if (BrojacOdeca == 0) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("PresvlacenjeStrelica");
				}
			} else if (BrojacOdeca == 1) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("asset novi");
				}
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;

			}
			BrojacOdeca++;

			if (BrojacOdeca > 1) {
				BrojacOdeca = 0;

			}
		}


		else if (JSONLevel1.Equals ("hats")) {
			spinnerje = false;

			if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
				Managers.Player.anim.Play ("kape asset");

			}
			if (_currentItem == 6)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 16)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 25)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 29)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}
		}

		else if (JSONLevel1.Equals ("spiner")) {

			// The only places spinnerje becomes true are here and in PreviousItem.
			spinnerje = true;
			if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
				Managers.Player.anim.Play ("biraj spiner");
			}

		}

		else if (JSONLevel1.Equals ("glasses")) {

			if (_currentItem == 2)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else if(_currentItem == 10)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}
		
	} 
		else {
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			spinnerje = false;
		}

		InstantiateItem (_currentItem);
	}

	/// <summary>
	/// Wraps backwards: at index 0 with 5 items it goes to 4. Clothes and fur always play
	/// "PresvlacenjeStrelica" here without touching BrojacOdeca, while maska still alternates using
	/// the counter.
	/// </summary>
	public void PreviousItem() {
		if(_currentItem <= 0) {
			_currentItem = _items.Count - 1;

		} else { _currentItem--;
		}

		if (JSONLevel1.Equals ("clothes")) {

			spinnerje = false;

			if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
				Managers.Player.anim.Play ("PresvlacenjeStrelica");
			}
			if (_currentItem == 13)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else if(_currentItem == 18)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}
		}else if (JSONLevel1.Equals ("fur")) {
			spinnerje = false;

			if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
				Managers.Player.anim.Play ("PresvlacenjeStrelica");
			}
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
		}

		else if (JSONLevel1.Equals ("maska")) {
			spinnerje = false;

			if (BrojacOdeca == 0) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("PresvlacenjeStrelica");
				}
			} else if (BrojacOdeca == 1) {
				if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
					Managers.Player.anim.Play ("asset novi");
				}
			}
			BrojacOdeca++;

			if (BrojacOdeca > 1) {
				BrojacOdeca = 0;

			}
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;


		}else if (JSONLevel1.Equals("hats")) {
			spinnerje = false;

			if (Managers.Player.anim.GetCurrentAnimatorStateInfo(0).IsName("IdlePresvlacenje") ) {
				Managers.Player.anim.Play ("kape asset");

			}
			if (_currentItem == 6)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 16)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 25)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}else if (_currentItem == 29)
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
			}
			else
			{
				Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			}
		}

		else if (JSONLevel1.Equals ("spiner")) {

			spinnerje = true;
			if (Managers.Player.anim.GetCurrentAnimatorStateInfo (0).IsName ("IdlePresvlacenje")) {
				Managers.Player.anim.Play ("biraj spiner");
			}
			// Unlike NextItem, going back in "spiner" also resets the sprite to Coin.
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
		}

		else if (JSONLevel1.Equals ("glasses")) {

		if (_currentItem == 2)
		{
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
		}
		else if(_currentItem == 10)
		{
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Diamant;
		}
		else
		{
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
		}
	

	}
		else {
			Managers.Arrangement.CoinGlavna.sprite = Managers.Arrangement.Coin;
			spinnerje = false;
		}

		InstantiateItem (_currentItem);
	}

	/// <summary>
	/// Throws ArgumentOutOfRangeException if _currentItem is outside _items.
	/// </summary>
	public Item getCurrentItem() {
		return _items [_currentItem];
	}

	/// <summary>
	/// Only sets the flag on the current entry; nothing here saves it.
	/// </summary>
	public void isItemBought(bool _bought) {
		_items[_currentItem].Bought = _bought;
	
	}


	/// <summary>
	/// For hats and clothes, items 1 and 2 show watchToUnlock and hide the buy controls; for maska,
	/// every index except 0 does. Other categories are left as they are. InstantiateItem runs this
	/// first and then overrides parts of it.
	/// </summary>
	void proveraPanela()
	{
		if (JSONLevel1.Equals ("hats")) {

			
			if (_currentItem == 1) {

				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.watchToUnlock.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive(false);
			}
			else if (_currentItem == 2)
			{
				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.watchToUnlock.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive(false);
			}
			else {
				_arrangementManager.levelUnlockDisplay.SetActive(true);
				_arrangementManager.buyButton.SetActive(true);
				_arrangementManager.watchToUnlock.SetActive(false);
				_arrangementManager.BuyNowButton.SetActive(true);
			}
		}

		if (JSONLevel1.Equals ("clothes")) {

			if( _currentItem == 1)
			{
				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.watchToUnlock.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive(false);
			}
			else if (_currentItem == 2) {

				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.watchToUnlock.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive(false);
			}
			else {
				
				_arrangementManager.levelUnlockDisplay.SetActive(true);
				_arrangementManager.buyButton.SetActive(true);
				_arrangementManager.watchToUnlock.SetActive(false);
				_arrangementManager.BuyNowButton.SetActive(true);
			}
		}

		if (JSONLevel1.Equals ("maska")) {
			
			if (_currentItem != 0) {
				_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.BuyNowButton.SetActive(false);
				_arrangementManager.watchToUnlock.SetActive(true);
			} else {
				_arrangementManager.levelUnlockDisplay.SetActive(true);
				_arrangementManager.buyButton.SetActive(true);
				_arrangementManager.watchToUnlock.SetActive(false);
				_arrangementManager.BuyNowButton.SetActive(true);
			}
		}
	}

	/// <summary>
	/// The first matching branch decides how the item appears: material-only with one material,
	/// material-only with two, a NoviWc prefab, or a prefab from Prefabs. After that, the display
	/// text and button states are set from the item's Bought, LevelUnlock and category.
	/// </summary>
	public void InstantiateItem (int itemFromJSON) {

		if (_setMaterialOnly && !_twoMaterials) {

			// The path has the form Textures/<JSONLevel0>/<JSONLevel1>/<ID>. If Resources.Load
			// finds nothing, the cast yields null and the material loses its texture.
			_material.mainTexture = Resources.Load("Textures/" + JSONLevel0 + "/" + JSONLevel1 + "/" + _items[itemFromJSON].ID, typeof(Texture)) as Texture;
		}
		else if (_setMaterialOnly && _twoMaterials)
		{
			// The two-material path uses the fixed "wardrobe" folder instead of JSONLevel0, and
			// loads the same texture twice.
			_material2.mainTexture = Resources.Load("Textures/wardrobe/" + JSONLevel1 + "/" + _items[itemFromJSON].ID, typeof(Texture)) as Texture;
			_material.mainTexture = Resources.Load("Textures/wardrobe/" + JSONLevel1 + "/" + _items[itemFromJSON].ID, typeof(Texture)) as Texture;
		}
        else if(NoviWC == true)
        {
            
            // Destroy is deferred to the end of the frame, so old children still exist for that
            // frame next to the new one.
            foreach (Transform child in transform) 
			    {
				    Destroy(child.gameObject);
			    }
			    _item = Instantiate (Resources.Load("NoviWc/" + JSONLevel0 + "/" + JSONLevel1 + "/" + _items[itemFromJSON].ID)) as GameObject;
			    // worldPositionStays false keeps the prefab's local position, rotation and scale
			    // relative to this object.
			    _item.transform.SetParent(gameObject.transform, false);
        
        }else {
			foreach (Transform child in transform) {
				Destroy(child.gameObject);
			}
			_item = Instantiate (Resources.Load("Prefabs/" + JSONLevel0 + "/" + JSONLevel1 + "/" + _items[itemFromJSON].ID)) as GameObject;
			_item.transform.SetParent(gameObject.transform, false);

		}

		_arrangementManager.SetDisplayText(_items[itemFromJSON].Title, _items[itemFromJSON].Price, _items[itemFromJSON].LevelUnlock);


		//provera panela
		proveraPanela();

		// A bought item hides all purchase and unlock controls and offers only select.
		if (_items[itemFromJSON].Bought) {
			_arrangementManager.buyButton.SetActive(false);
				_arrangementManager.levelUnlockDisplay.SetActive(false);
				_arrangementManager.selectButton.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive (false);
			_arrangementManager.watchToUnlock.SetActive(false);
           
        } else {

			// For unbought hats or clothes, index 1 keeps the buy controls hidden, leaving
			// watchToUnlock from proveraPanela. Index 2 turns them back on, so it ends up with
			// watchToUnlock and the buy controls visible together.
			if (JSONLevel1.Equals ("hats") || JSONLevel1.Equals("clothes") ) {
				if (_currentItem != 1) {
					_arrangementManager.buyButton.SetActive(true);
					_arrangementManager.levelUnlockDisplay.SetActive(true);
					_arrangementManager.BuyNowButton.SetActive (true);
				} else {
					_arrangementManager.buyButton.SetActive (false);
					_arrangementManager.levelUnlockDisplay.SetActive(false);
					_arrangementManager.BuyNowButton.SetActive (false);

				}

			} else if (JSONLevel1.Equals ("maska")) {
				if (_currentItem != 0) {
					_arrangementManager.buyButton.SetActive(false);
					_arrangementManager.levelUnlockDisplay.SetActive(false);
					_arrangementManager.BuyNowButton.SetActive (false);
					_arrangementManager.watchToUnlock.SetActive(true);
				} else {
					_arrangementManager.levelUnlockDisplay.SetActive(true);
					_arrangementManager.buyButton.SetActive(true);
					_arrangementManager.watchToUnlock.SetActive(false);
					_arrangementManager.BuyNowButton.SetActive (true);
				}
			} else if(JSONLevel1.Equals("spiner") ) {
				_arrangementManager.BuyNowButton.SetActive (false);
				_arrangementManager.FreeButton.SetActive (true);
				_arrangementManager.levelUnlockDisplay.SetActive(true);
				_arrangementManager.buyButton.SetActive (true);
			}

			else {
				_arrangementManager.buyButton.SetActive(true);
				_arrangementManager.levelUnlockDisplay.SetActive(true);
				_arrangementManager.BuyNowButton.SetActive (true);
				_arrangementManager.FreeButton.SetActive (false);
			}

			_arrangementManager.selectButton.SetActive(false);

			// Once Managers.Level.level reaches LevelUnlock, both BuyNow and Free are hidden. For
			// example, at level 5 with LevelUnlock 8, BuyNow shows unless the index is 1, and
			// spinners show Free instead.
			if (Managers.Level.level >= _items [itemFromJSON].LevelUnlock) {
				_arrangementManager.BuyNowButton.SetActive (false);
				_arrangementManager.FreeButton.SetActive (false);
			} else if(JSONLevel1.Equals("spiner") ) {
				_arrangementManager.BuyNowButton.SetActive (false);
				_arrangementManager.FreeButton.SetActive (true);
			}
			
			else {
				if (_currentItem != 1) {
					_arrangementManager.BuyNowButton.SetActive (true);
				}
				_arrangementManager.FreeButton.SetActive (false);

			}
			if(_items[itemFromJSON].Bought) {
				_arrangementManager.watchToUnlock.SetActive(false);
				if (!JSONLevel1.Equals("hats") || !JSONLevel1.Equals("clothes") || !JSONLevel1.Equals("maska")) {
						_arrangementManager.selectButton.SetActive(true);
				}
			} else if(JSONLevel1.Equals ("hats") || JSONLevel1.Equals("clothes") || JSONLevel1.Equals("maska") ) {
				_arrangementManager.selectButton.SetActive(false);
			}

			// For unbought spinners this runs last, so they always end with Free shown and BuyNow
			// hidden, whatever the level check chose.
			if(JSONLevel1.Equals("spiner") ) {
				_arrangementManager.BuyNowButton.SetActive (false);
				_arrangementManager.FreeButton.SetActive (true);
			}
		}
	}

	/// <summary>
	/// Shows the persisted choice without moving _currentItem; Awake makes the two equal at start.
	/// </summary>
	public void InstantiateSelectedItem() {
		InstantiateItem(_selectedItem);
	}

	/// <summary>
	/// Does nothing unless defaultItem is 1. It then shows item 0 and marks it selected in memory
	/// only, without changing _currentItem.
	/// </summary>
	public void InstantiateDefaultItem() {
		if (defaultItem == 1) {
			InstantiateItem(defaultItem -1 );
			_selectedItem = defaultItem - 1;
		}
	}

    

	/// <summary>
	/// Updates the selection only in memory, and other items' Selected flags are not cleared here.
	/// SaveItemsUsed must be called to persist it.
	/// </summary>
	public void SelectItem() {
		_selectedItem = _currentItem;
		_items[_currentItem].Selected = true;
	}

	/// <summary>
	/// Relies on Awake having built _selectedItemPrefs first.
	/// </summary>
	public void SaveItemsUsed() {
		PlayerPrefs.SetInt(_selectedItemPrefs, _selectedItem);
		PlayerPrefs.Save();
	}
}
