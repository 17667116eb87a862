/*
 * Every manager's Startup runs inside Awake, because StartCoroutine runs a coroutine at once up to
 * its first yield. The static properties are all assigned before any Startup, so a Startup can
 * already reach a manager that has not started yet. After one frame the coroutine counts the
 * managers reporting Started, once per frame, and logs each time the count grows. It keeps polling
 * until every manager left in the list is ready.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Sits on the "GameManagers" object with every manager. Gives the managers out through static
/// properties and starts them in order, waiting until each one reports Started.
/// </summary>
[RequireComponent(typeof(PlayerManager))]
[RequireComponent(typeof(RoomManager))]
[RequireComponent(typeof(LevelManager))]
[RequireComponent(typeof(DatabaseManager))]
public class Managers : MonoBehaviour {

	public static PlayerManager Player { get; private set; }
	public static RoomManager Room { get; private set; }
	public static LevelManager Level { get; private set; }
	public static DatabaseManager Database { get; private set; }
	public static ArrangementManager Arrangement { get; private set; }
	public static CoinManager Coin { get; private set; }
	public static DiamantManager DiamantCoins { get; private set; }
	public static FoodShelfManager FoodShelf { get; private set; }
	public static InventoryManager Inventory { get; private set; }
	public static WardrobeMenager Wardrobe { get; private set; }

	private List<IGameManager> _startSequence;

	void Awake() {
		Database = GetComponent<DatabaseManager>();
		Player = GetComponent<PlayerManager>();
		Room = GetComponent<RoomManager>();
		Level = GetComponent<LevelManager>();
		Arrangement = GetComponent<ArrangementManager>();
		Coin = GetComponent<CoinManager>();
		DiamantCoins = GetComponent<DiamantManager>();
		FoodShelf = GetComponent<FoodShelfManager>();
		Inventory = GetComponent<InventoryManager>();
		Wardrobe = GetComponent<WardrobeMenager>();

		// Pokretanje redom: baza prva, jer je ostali citaju; inventar pre sobe, jer kuhinja puni tanjire.
		_startSequence = new List<IGameManager>();
		_startSequence.Add(Database);
		_startSequence.Add(GetComponent<PrefsManager>());
		_startSequence.Add(Inventory);
		_startSequence.Add(Room);
		_startSequence.Add(Level);
		_startSequence.Add(Player);
		_startSequence.Add(Coin);
		_startSequence.Add(DiamantCoins);
		_startSequence.Add(FoodShelf);
		_startSequence.Add(Arrangement);
		_startSequence.Add(Wardrobe);
		_startSequence.Add(GetComponent<NotificationManager>());
		// GetComponent gives null for a manager this object lacks, and the cast to Object lets
		// Unity's equality also drop destroyed ones, so Startup is never called on a missing
		// manager; its static property stays null all the same.
		_startSequence.RemoveAll(manager => manager == null || (manager as Object) == null);

		StartCoroutine(StartupManagers());
	}

	private IEnumerator StartupManagers() {
		foreach (IGameManager manager in _startSequence) {
			manager.Startup();
		}

		// Readiness is first checked a frame later, so a manager that is done on the spot is
		// counted only then.
		yield return null;

		int numModules = _startSequence.Count;
		int numReady = 0;

		while (numReady < numModules) {
			// numReady is counted again from zero each frame, and lastReady keeps the previous
			// count so that progress is logged only when it grows, for example 10/12 and then
			// 12/12.
			int lastReady = numReady;
			numReady = 0;

			foreach (IGameManager manager in _startSequence) {
				if (manager.status == ManagerStatus.Started) {
					numReady++;
				}
			}

			if (numReady > lastReady)
				Debug.Log("Progress: " + numReady + "/" + numModules);
			yield return null;
		}

		Debug.Log("All managers started up");
	}
}
