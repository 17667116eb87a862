/// <summary>
/// Plain record for one catalog entry. The two-argument constructor leaves Price and LevelUnlock at
/// 0 and Bought and Selected false.
/// </summary>
public class Item {
	public Item(string id, string title, int levelUnlock, int price, bool bought, bool selected) {
		ID = id;
		Title = title;
		LevelUnlock = levelUnlock;
		Price = price;
		Bought = bought;
		Selected = selected;
	}

	public Item(string id, string title) {
		ID = id;
		Title = title;
	}

	public Item() {

	}

	public string ID { get; set; }

	public string Title { get; set; }

	public int Price { get; set; }

	public int LevelUnlock { get; set; }

	public bool Bought { get; set; }

	public bool Selected { get; set; }
}
