using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using LitJson;

/// <summary>
/// Managers.Level: the pet's level and XP. Care actions add XP; when it reaches the current level's
/// Xp the level rises, the level-up popup shows, its coins are paid, and the rooms, their pickers
/// and the wardrobe get a "new items" notice for what the new level unlocks. Levels come from
/// Resources/levels.json; level and XP are saved.
/// </summary>
public class LevelManager : MonoBehaviour, IGameManager {

	public ManagerStatus status { get; private set; }

	public int level;
	public int xp;
	public Text levelDisplay;
	public Slider xpSlider;

	public GameObject levelUpCanvas;
	// True while the level-up popup is open.
	public bool PoceoLevel;

	// Obavestenja o novim stvarima i biraci dekora
	public GameObject KujnaCetka, SpavacaCetka, WarderobeIcon, StoKujna, ZidKujna, PodKujna, ProzoriKujna, krevetBed, ZidBed;
	public int StvariKujna, StvariSpavaca, Garderoba;

	private List<Level> _levels;

	public void Startup() {
		_levels = new List<Level>();
		JsonData data = JsonMapper.ToObject((Resources.Load("levels") as TextAsset).text)["levels"];
		for (int i = 0; i < data.Count; i++) {
			_levels.Add(new Level(i + 1, (int)data[i]["xp"], (int)data[i]["coins"]));
		}
		level = PlayerPrefs.GetInt("level", 1);
		xp = PlayerPrefs.GetInt("xp", 0);
		levelUpCanvas.SetActive(false);
		ShowLevel();
		status = ManagerStatus.Started;
	}

	public void addXp(int amount) {
		xp += amount;
		while (level < _levels.Count && xp >= _levels[level - 1].Xp) {
			xp -= _levels[level - 1].Xp;
			level++;
			LevelUp();
		}
		PlayerPrefs.SetInt("level", level);
		PlayerPrefs.SetInt("xp", xp);
		ShowLevel();
	}

	private void LevelUp() {
		PoceoLevel = true;
		levelUpCanvas.SetActive(true);
		Managers.Coin.AddCoins(_levels[level - 1].Coins);

		StvariKujna += NewItems("kitchen", new[] { "sto", "zid", "pod", "prozori" }, StoKujna, ZidKujna, PodKujna, ProzoriKujna);
		StvariSpavaca += NewItems("bedroom", new[] { "krevet", "zid" }, krevetBed, ZidBed);
		Garderoba += NewItems("wardrobe", new[] { "clothes", "fur", "maska", "hats", "glasses", "spiner" });
		KujnaCetka.SetActive(StvariKujna > 0);
		SpavacaCetka.SetActive(StvariSpavaca > 0);
		WarderobeIcon.SetActive(Garderoba > 0);
	}

	/// <summary>The close button of the level-up popup.</summary>
	public void ZatvoriLevelUp() {
		levelUpCanvas.SetActive(false);
		PoceoLevel = false;
	}

	/// <summary>Counts the items the new level unlocks; a category's picker marker (when given) shows if it has any.</summary>
	private int NewItems(string level0, string[] categories, params GameObject[] markers) {
		int count = 0;
		for (int i = 0; i < categories.Length; i++) {
			foreach (Item item in Managers.Database.GetItemList(level0, categories[i])) {
				if (item.LevelUnlock != level) continue;
				count++;
				if (i < markers.Length) markers[i].SetActive(true);
			}
		}
		return count;
	}

	private void ShowLevel() {
		levelDisplay.text = level.ToString();
		xpSlider.maxValue = _levels[level - 1].Xp;
		xpSlider.value = xp;
	}
}
