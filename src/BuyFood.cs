/*
 * Handles a click on a shop item. It reads the item's main texture name and checks a balance
 * against food.Price. On success it deducts the price, adds the name to Managers.Inventory, clones
 * Managers.FoodShelf.foodPrefab with a copy of this item's material, plays MoneyIma and adds the
 * clone to Managers.FoodShelf.foodInCart. The PlayerPrefs key "firstLaunch" splits the flow:
 * without it, one Coin purchase is allowed and then goToKitchen runs; with it, five named textures
 * are paid in DiamantCoins and all others in Coin. Every purchase branch needs the item's Renderer
 * to be enabled.
 */
using UnityEngine;
using System;

public class BuyFood : MonoBehaviour {

	/********************/
	/* Public Variables */
	/********************/

	public AudioSource GlobalSource;
	/// <summary>
	/// Played on GlobalSource after a completed purchase.
	/// </summary>
	public AudioClip MoneyIma;
	/// <summary>
	/// Played when the balance is too low for an ordinary item, and on every click while KujnaBiraj
	/// is active and "firstLaunch" is absent.
	/// </summary>
	public AudioClip MoneyNema;
	[HideInInspector]
	public Food food;
	/// <summary>
	/// Read from Managers.FoodShelf.foodPrefab on each purchase; its Renderer's material is
	/// replaced before cloning, and that change stays on this shared object.
	/// </summary>
	private GameObject _foodPrefab;
	/// <summary>
	/// The latest clone, which is also appended to Managers.FoodShelf.foodInCart.
	/// </summary>
	private GameObject _foodCopy;
	private Vector3 _instantiatePosition;
	private Quaternion _instantiateRotation;
	private Material _newFoodMaterial;

	/// <summary>
	/// Static, so all instances share it; holds the clicked texture name each time PanelHranaWatch
	/// is opened from here, and keeps the last value.
	/// </summary>
	public static string KojaHrana;

	/***********
	 * Methods *
	 ***********/
	/*-------------------------------------------------------------------------------*/
	public void Awake() {
	}

	/*-------------------------------------------------------------------------------*/
	public void OnMouseDown(){
		// The main texture's name selects the DiamantCoins branches below and is also the key
		// passed to Inventory.AddItem.
		String foodName = this.GetComponent<Renderer> ().material.mainTexture.name;

		// Without the "firstLaunch" key only this restricted path runs: one Coin purchase,
		// followed by a move to the kitchen.
		if(!PlayerPrefs.HasKey("firstLaunch")) {
			// While KujnaBiraj is active, a click only plays the MoneyNema clip from the else
			// branch, whatever the renderer state.
			if (!Managers.Room.KujnaBiraj.activeInHierarchy) {
				//Tutorijal provera

				if (!EatFood.TutorijalKupio) {
					Debug.Log ("ovdeKupuje");
					//Ako nije disable( tj da nije kupljeno)
					if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.Coin.value) {
						// Set before anything else, so this path allows a single purchase; once it
						// is true, later clicks here do nothing.
						EatFood.TutorijalKupio = true;
						//Skacivanje novca
				    	Managers.Coin.RemoveCoins(food.Price);
				    	// The balance was checked just above, so RemoveCoins cannot take
				    	// Coin.value below zero; the item is then recorded under its texture name.
				    	Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
				    	//Pozivamo prefab
						_foodPrefab = Managers.FoodShelf.foodPrefab;
						//Kreiramo vektore
						_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
						// The clone keeps this object's rotation and, from the line above, sits
						// 0.1 further along z, e.g. (1, 2, 3) becomes (1, 2, 3.1).
						_instantiateRotation = this.gameObject.transform.rotation;

						/***** Clone i Material *****/
						_newFoodMaterial = new Material(Shader.Find("Standard"));
						// A fresh Standard-shader material takes this renderer's material
						// properties, and the next line sets its main texture explicitly.
						_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
						_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
						// Set on the prefab before Instantiate so the clone starts with this
						// item's look; the prefab keeps it until the next purchase replaces it.
						_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
						/***** Clone i Material *****/
						//Pravimo klon tog prefaba
						_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
						//Play sound
						GlobalSource.clip = MoneyIma;
						GlobalSource.Play ();
				    	// The clone is tracked in the cart only after the sound has started.
				    	Managers.FoodShelf.foodInCart.Add(_foodCopy);
						// Only this first-launch purchase is followed by a room change.
						Managers.Room.goToKitchen();
				    	//Ako nije disable( tj da nije kupljeno)
					} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price >= Managers.Coin.value) {
						//Play sound
						GlobalSource.clip = MoneyNema;
						// Reached when the renderer is enabled and Price exceeds Coin.value, e.g.
						// Price 10 with 8 coins; a disabled renderer matches neither branch.
						GlobalSource.Play ();
					}
				}
			} else {
				//Play sound
				GlobalSource.clip = MoneyNema;
				GlobalSource.Play ();
			}
		} else {
			// With "firstLaunch" set, an active KujnaBiraj blocks every click silently, with no
			// sound.
			if (!Managers.Room.KujnaBiraj.activeInHierarchy) {
				Debug.Log ("ovdeKupuje21"+foodName);
				//Speacijalne hrane
				if(foodName == "food-potions-3-Max-Potion") {
					Debug.Log ("ovdeKupuje21");
					// While PanelHranaWatch is showing, clicks on these special items are ignored.
					if(!Managers.Room.PanelHranaWatch.activeInHierarchy) {
						Debug.Log ("ovdeee");
						if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.DiamantCoins.value) {
							Debug.Log ("ovdeee2");
					    	// Deducted only after the Price <= DiamantCoins.value check, so this
					    	// balance cannot go below zero here.
					    	Managers.DiamantCoins.RemoveCoins(food.Price);
							print("price: " + food.Price);
					    	Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
					    	//Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;

							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
					    	// No room change follows, unlike the first-launch purchase.
					    	Managers.FoodShelf.foodInCart.Add(_foodCopy);
						//Ako nije disable( tj da nije kupljeno)
						} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price > Managers.DiamantCoins.value) {
							Debug.Log ("ovdeee3");
							// If DiamantCoins is short and adsUnity.IMA_rewardVideo is true, the
							// item name is stored and PanelHranaWatch is opened. Otherwise the
							// player goes to the living room and "OpenShop" is sent to the object
							// named "GameManagers".
							if(adsUnity.IMA_rewardVideo) {
								Debug.Log ("ovdeee4");
								KojaHrana = foodName;
								Managers.Room.PanelHranaWatch.SetActive (true);
							} else {
								Debug.Log ("ovdeee5");
								Managers.Room.goToLivingRoom();
								// Needs an active object named "GameManagers", because
								// GameObject.Find returns null when none exists.
								GameObject.Find("GameManagers").SendMessage("OpenShop");
							}
						}
					}
				//Speacijalne hrane
				} else if (foodName == "food-fruits-6-Strawberry3") {
					// Same flow as the item above, for "food-fruits-6-Strawberry3".
					Debug.Log ("ovdeKupuje21");
					print("ovdeLubence: " + food.Price);
					if (!Managers.Room.PanelHranaWatch.activeInHierarchy) {
						if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.DiamantCoins.value) {
							Debug.Log ("ovdeLubence1"+food.Price);
					    	Managers.DiamantCoins.RemoveCoins(food.Price);
					    	Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
					    	//Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;

							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
					    	Managers.FoodShelf.foodInCart.Add(_foodCopy);
							//Ako nije disable( tj da nije kupljeno)
						} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price > Managers.DiamantCoins.value) {
				    		Debug.Log ("ovdeLubence2");
					    	if(adsUnity.IMA_rewardVideo) {
					    		Debug.Log ("ovdeLubence3");
								Debug.Log ("ovdeeee1");
								KojaHrana = foodName;
								Managers.Room.PanelHranaWatch.SetActive (true);
					    	} else {
					    		Debug.Log ("ovdeLubence4");
								Debug.Log ("ovdeeee");
								Managers.Room.goToLivingRoom();
								GameObject.Find("GameManagers").SendMessage("OpenShop");
					    	}
						}
					}
				} else if (foodName == "food-desserts-1-Cake21") {
					// Same flow, for "food-desserts-1-Cake21".
					Debug.Log ("ovdeKupuje21");
					if (!Managers.Room.PanelHranaWatch.activeInHierarchy) {
						if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.DiamantCoins.value) {
					    	Managers.DiamantCoins.RemoveCoins(food.Price);
					    	Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
					    	//Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;

							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
					    	Managers.FoodShelf.foodInCart.Add(_foodCopy);
						//Ako nije disable( tj da nije kupljeno)
						} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price > Managers.DiamantCoins.value) {
					    	if(adsUnity.IMA_rewardVideo) {
								KojaHrana = foodName;
								Managers.Room.PanelHranaWatch.SetActive (true);
					    	} else {
								Managers.Room.goToLivingRoom();
								GameObject.Find("GameManagers").SendMessage("OpenShop");
					    	}
						}
					}

				} else if (foodName == "food-meals-2-Fish2") {
					// Same flow, for "food-meals-2-Fish2".
					Debug.Log ("ovdeKupuje21");
					Debug.Log ("spolja");
					if (!Managers.Room.PanelHranaWatch.activeInHierarchy) {
						Debug.Log ("OVDEEE");
						if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.DiamantCoins.value) {
					    	Managers.DiamantCoins.RemoveCoins(food.Price);
					    	Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
					    	//Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;

							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
					    	Managers.FoodShelf.foodInCart.Add(_foodCopy);
						//Ako nije disable( tj da nije kupljeno)
						} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price > Managers.DiamantCoins.value) {
					    	if(adsUnity.IMA_rewardVideo) {
								KojaHrana = foodName;
								Managers.Room.PanelHranaWatch.SetActive (true);
					    	} else {
								Managers.Room.goToLivingRoom();
								GameObject.Find("GameManagers").SendMessage("OpenShop");
					    	}
						}
					}
				} else if(foodName == "food-drinks-2-Ice-Tea2") {
					// Same flow, with one extra step in the short-of-diamonds case below.
					Debug.Log ("ovdeKupuje21");
					if(!Managers.Room.PanelHranaWatch.activeInHierarchy) {
						if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.DiamantCoins.value) {
							Managers.DiamantCoins.RemoveCoins(food.Price);
							Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
							//Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;
							
							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
							Managers.FoodShelf.foodInCart.Add(_foodCopy);
							//Ako nije disable( tj da nije kupljeno)
						} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price > Managers.DiamantCoins.value) {
							if(adsUnity.IMA_rewardVideo) {
								KojaHrana = foodName;
								Managers.Room.PanelHranaWatch.SetActive (true);
								// Only this item also starts a reward video, tagged
								// "HranaDiamanti", right after opening the panel.
								adsUnity.ShowRewardVide0 ("HranaDiamanti");
							} else {
								Managers.Room.goToLivingRoom();
								GameObject.Find("GameManagers").SendMessage("OpenShop");
							}
						}
					}
					//Druga
				} else {
					// Every texture name not matched above is priced in Coin.
					Debug.Log ("ovdeKupuje21");
					Debug.Log (food.Price + "KolkoPare");
					// Here the balance is checked before PanelHranaWatch. An affordable item
					// clicked with the panel open does nothing, while an unaffordable one still
					// plays MoneyNema.
					if(this.gameObject.GetComponent<Renderer>().enabled && food.Price <= Managers.Coin.value) {
						Debug.Log ("Nema1");
						if (!Managers.Room.PanelHranaWatch.activeInHierarchy) {
							Debug.Log ("Nema1");
					    	Managers.Coin.RemoveCoins(food.Price);
						    Managers.Inventory.AddItem( this.gameObject.GetComponent<Renderer>().material.mainTexture.name );
						    //Pozivamo prefab
							_foodPrefab = Managers.FoodShelf.foodPrefab;
							//Kreiramo vektore
							_instantiatePosition = this.gameObject.transform.position + new Vector3(0.0f, 0.0f, 0.1f);
							_instantiateRotation = this.gameObject.transform.rotation;

							/***** Clone i Material *****/
							_newFoodMaterial = new Material(Shader.Find("Standard"));
							_newFoodMaterial.CopyPropertiesFromMaterial(this.gameObject.GetComponent<Renderer>().material);
							_newFoodMaterial.mainTexture = this.gameObject.GetComponent<Renderer>().material.mainTexture;
							_foodPrefab.GetComponent<Renderer>().material = _newFoodMaterial;
							/***** Clone i Material *****/
							//Pravimo klon tog prefaba
							_foodCopy = Instantiate (_foodPrefab, _instantiatePosition, _instantiateRotation);
							//Play sound
							GlobalSource.clip = MoneyIma;
							GlobalSource.Play ();
					    	// No goToKitchen call follows on this path.
					    	Managers.FoodShelf.foodInCart.Add(_foodCopy);

						}
					    //Ako nije disable( tj da nije kupljeno)
					} else if(this.gameObject.GetComponent<Renderer>().enabled && food.Price >= Managers.Coin.value) {
						// Ordinary items that cost too much only play a sound; no panel or shop is
						// opened.
						Debug.Log ("Nema");
						//Play sound
						GlobalSource.clip = MoneyNema;
						GlobalSource.Play ();
					}
				}

			}
		}
	}
}
