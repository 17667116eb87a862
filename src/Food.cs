/*
 * Food item: the constructor fills the shared Item fields and adds two settable integers, Restors
 * and Shelf.
 */
using Stores.ProductData;
public class Food :Item {

    public Food(string id,string title,int levelUnlock,int price, int restors,int shelf)
    {
        ID = id;
        Title = title;
        LevelUnlock = levelUnlock;
        Price = price;
        Restors = restors;
        Shelf = shelf;
    }

    public int Restors { get; set; }

    public int Shelf { get; set; }
}
