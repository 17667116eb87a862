using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Text.RegularExpressions;

/// <summary>
/// Food inventory keyed by texture name with counts; shows a window of entries on the plates,
/// starting at _moveIndex, and saves to PlayerPrefs.
/// </summary>
public class InventoryManager : MonoBehaviour, IGameManager {
	public ManagerStatus status { get; private set; }
	public List<FoodContainer> foodContainers;
	public AudioSource _Global;
	public AudioClip Click;

	private GameObject _food;
	private int _moveIndex;
	private Dictionary<string, int> _items;
	private bool _doInstantiate;

    public GameObject TanjiriPlus;
    public GameObject PrvaSlika;
    public GameObject DrugaSlika;
    public GameObject TrecaSlika;
    public Text PrviText;
    public Text DrugiText;
    public Text TreciText;
 
	public void Startup() {
		// Initialize items
		_items = new Dictionary<string, int>();
		_moveIndex = 0;

		// Load items from previous game
		Load();

		// Set manager status to indicate successful startup
		status = ManagerStatus.Started;
	}

	public void AddItem(string name) {
		// Check if key already exists in dictionary
		if (_items.ContainsKey(name)) {
			_items[name]++;
		} else { 
			// If item does not exist yet, add it to inventory
			_items[name] = 1;
		}
		Save();
	}

    private void Update()
    {
        // The plus marker shows only while all three plates are hidden.
        if (PrvaSlika.GetComponent<MeshRenderer>().enabled == false && DrugaSlika.GetComponent<MeshRenderer>().enabled == false && TrecaSlika.GetComponent<MeshRenderer>().enabled == false)
        {
            TanjiriPlus.SetActive(true);
        }else
            TanjiriPlus.SetActive(false);


        if(PrvaSlika.GetComponent<MeshRenderer>().enabled == false)
        {
            PrviText.text = "0";
        }
        if(DrugaSlika.GetComponent<MeshRenderer>().enabled == false)
        {
            DrugiText.text = "0";
        }
        if(TrecaSlika.GetComponent<MeshRenderer>().enabled == false)
        {
            TreciText.text = "0";
        }

    }

    public bool RemoveItem(string name)
    {
		// Check if key exists in dictionary
		if (_items.ContainsKey(name))
        {

			_items[name]--;
			// Counts are clamped at 0; DeleteItems later removes zero entries.
			if (_items[name] < 0) {
				_items[name] = 0;
			}
		} else {
			// If the item isn't there, report failure
			return false;
		}

		return true;
	}

    
	public void DeleteItems()
    {
		// Create a list of the keys(strings)
		List<string> keys = new List<string>(_items.Keys);
		for (int i = 0; i < keys.Count; i++)
        {
			// Removal happens on a copy of the keys, because changing a Dictionary while
			// enumerating its Keys throws.
			if (_items[keys[i]] == 0 && _items.ContainsKey(keys[i]))
            {
				_items.Remove(keys[i]);
			}
		}
	}

	/// <summary>
	/// Puts back into the inventory whatever each visible plate shows, by texture name, and hides
	/// it.
	/// </summary>
	public void HideFoodContainers()
    {
		// Prvo za svako polje krećemo
		for(int i =0; i < foodContainers.Count; i++)
        {
			if (foodContainers[i].container.gameObject.GetComponent<MeshRenderer>().enabled)
            {
				// Dodajemo u dictionary sadržaj svakog polja 
				AddItem(foodContainers[i].container.gameObject.GetComponent<Renderer>().material.mainTexture.name);
				foodContainers[i].container.gameObject.GetComponent<MeshRenderer>().enabled = false;
			}
		}
	}

	public List<string> GetItemList() {
		return new List<string>(_items.Keys);
	}

	public int GetItemCount(string name) {
		if (_items.ContainsKey(name)) {
			return _items[name];
		}

		return 0;
	}

	public void InstantiateItem()
    {
		// Create a list of the keys(strings)
		List<string> keys = new List<string>(_items.Keys);
		for (int i = 0; i + _moveIndex < keys.Count && i < foodContainers.Count; i++)
        {
			// Keys are indexed by _moveIndex, but plates are filled in dictionary enumeration
			// order, so the window depends on insertion order.
			if (_items.ContainsKey(keys[i + _moveIndex]) && !foodContainers[i].container.gameObject.GetComponent<MeshRenderer>().enabled)
            {
				// Takes the first digit of the first number in the key and splits on it; keys with
				// no digit throw here.
				char firstDigit = Regex.Match(keys[i + _moveIndex],@"\d+").Value.ToCharArray()[0];
				// Example: for "a-bread-3", split on '3' gives "a-bread-", trim gives "a-bread",
				// and the text after the first '-' gives the folder "bread".
				string foodType = keys[i + _moveIndex].Split(firstDigit)[0].TrimEnd('-');
				foodType = foodType.Substring(foodType.IndexOf('-') + 1);
				foodContainers[i].container.GetComponent<Renderer>().material.mainTexture =
					(Texture)Resources.Load("Textures/food/" + foodType + "/" + keys[i + _moveIndex], typeof(Texture));
				if (_items[keys[i + _moveIndex]] > 0) {
					foodContainers[i].container.GetComponent<MeshRenderer>().enabled = true;
                    foodContainers[i].count.text = "0";
				}
				// The plate shows the count before it is decremented; then one unit is taken off
				// for that plate.
				foodContainers[i].count.text = _items[keys[i + _moveIndex]].ToString();
				// Then remove it from the dictionary to ensure it's not instantiated multiple times
				RemoveItem(keys[i + _moveIndex]);
			}
		}
		Save();
	}

	public void MoveFoodLeft()
    {
		HideFoodContainers();
		DeleteItems();
		// Scrolling needs at least three entries; below that, _moveIndex stays as it is.
		if (_items.Count >= 3)
        {
			if (_moveIndex <= 0)
            {
				// Wraps to the last full window; example: 5 items and 3 plates give index 2.
				_moveIndex = _items.Count - foodContainers.Count;
			}
            else
            {
				_moveIndex--;
			}
		}

		InstantiateItem(); 
	}

	public void MoveFoodRight()
    {
		HideFoodContainers();
		DeleteItems();
		if (_items.Count >= 3)
        {
			if (_moveIndex >= _items.Count - foodContainers.Count)
            {
				_moveIndex = 0;
			}
            else
            {
				print("radiNesto");
				_moveIndex++;
			}
		}

		InstantiateItem(); 
	}

	public void FillEmptySlots()
    {
		for (int i = 0; i < foodContainers.Count; i++)
        {
			if (!foodContainers[i].container.GetComponent<MeshRenderer>().enabled)
            {
				HideFoodContainers();
				DeleteItems();
				InstantiateItem();
			}
		}
	}

	/// <summary>
	/// Format is key*count* repeated, so keys must not contain '*'. The unit each plate shows is
	/// counted with its entry.
	/// </summary>
	public void Save()
    {
		string listForSave = "";
		foreach (KeyValuePair<string, int> item in _items)
        {
			int count = item.Value;
			foreach (FoodContainer plate in foodContainers)
				if (plate.container.GetComponent<MeshRenderer>().enabled && plate.container.GetComponent<Renderer>().material.mainTexture.name == item.Key) count++;
			listForSave += item.Key + "*" + count + "*";
		}
		PlayerPrefs.SetString("_items", listForSave);
		PlayerPrefs.Save();
	}

	// a method that is used to load data from previous game
	public void Load() {
		// A missing key leaves the empty dictionary made by Startup.
		string savedItems = PlayerPrefs.GetString("_items", string.Empty);
		if (savedItems != string.Empty) {
			_items = new Dictionary<string, int>();
			string[] items = savedItems.Split('*');
			// Two by two: item[0] = asset; item[1] = count
			for (int i = 0; i < items.Length - 1; i += 2) {
				// Dodavanje u Dictionary
				if (int.Parse(items[i + 1]) == 0) {
					_items.Add(items[i],int.Parse(items[i+1])+1);
				} else {
					_items.Add(items[i], int.Parse(items[i + 1]));
				}
			}
		}
	}
}
