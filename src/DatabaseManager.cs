using UnityEngine;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Managers.Database: the food and item catalogues, the eyes and the notification texts, read
/// from Resources/database.json when the object wakes, so the other managers and the carousels
/// can read them from their own Awake.
/// </summary>
public class DatabaseManager : MonoBehaviour, IGameManager {

	public ManagerStatus status { get; private set; }

	public List<Food> allFoodList;
	public List<Item> eyesList;

	private JsonData _data;
	private Dictionary<string, List<Food>> _food;

	void Awake() {
		TextAsset asset = Resources.Load("database") as TextAsset;
		_data = JsonMapper.ToObject(asset.text);

		_food = new Dictionary<string, List<Food>>();
		allFoodList = new List<Food>();
		JsonData food = _data["food"];
		foreach (string category in food.Keys) {
			List<Food> list = new List<Food>();
			for (int i = 0; i < food[category].Count; i++) {
				JsonData f = food[category][i];
				list.Add(new Food((string)f["id"], (string)f["title"], (int)f["levelUnlock"], (int)f["price"], (int)f["restors"], (int)f["shelf"]));
			}
			_food[category] = list;
			allFoodList.AddRange(list);
		}
		eyesList = ReadItems(_data["eyes"]);
	}

	public void Startup() {
		status = ManagerStatus.Started;
	}

	public List<Food> GetFoodList(string category) {
		List<Food> list;
		return _food.TryGetValue(category, out list) ? list : new List<Food>();
	}

	/// <summary>
	/// The items of one catalogue branch, such as ("wardrobe", "hats") or ("kitchen", "sto").
	/// </summary>
	public List<Item> GetItemList(string level0, string level1) {
		JsonData items = _data["items"];
		if (!items.Keys.Contains(level0) || !items[level0].Keys.Contains(level1)) {
			return new List<Item>();
		}
		return ReadItems(items[level0][level1]);
	}

	/// <summary>
	/// The texts stored for a key of a category, e.g. the "notification" texts for "hungry".
	/// </summary>
	public List<string> GetStringValue(string category, string key) {
		List<string> texts = new List<string>();
		JsonData strings = _data["strings"];
		if (strings.Keys.Contains(category) && strings[category].Keys.Contains(key)) {
			for (int i = 0; i < strings[category][key].Count; i++) {
				texts.Add((string)strings[category][key][i]);
			}
		}
		return texts;
	}

	private static List<Item> ReadItems(JsonData array) {
		List<Item> list = new List<Item>();
		for (int i = 0; i < array.Count; i++) {
			JsonData it = array[i];
			list.Add(new Item((string)it["id"], (string)it["title"], (int)it["levelUnlock"], (int)it["price"], PlayerPrefs.GetInt((string)it["id"], 0) == 1, false));
		}
		return list;
	}
}
