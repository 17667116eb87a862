using UnityEngine;
using UnityEngine.UI;
using static Start.Build;

namespace Start
{
	/// <summary>Scenes 18, 8 and 10: draw lines, cars and tic-tac-toe.</summary>
	public static class MiniGames
	{
		public static void Register()
		{
			Host.Register(10, "TicTacToe", TicTacToe);
		}

		/// <summary>Scene 10: nine GridSpace buttons "Space1".."Space9" (top row first), the side panels
		/// "PlayerX" and "PlayerO" (their buttons pick the side), and "GameOverPanel" with the result.</summary>
		static void TicTacToe()
		{
			MainCamera();
			var canvas = UI("Canvas", null, 0, 0, 1920, 1080);
			var cont = Obj("GameController").AddComponent<GameCont>();
			var click = cont.gameObject.AddComponent<AudioSource>();
			cont.spaces = new GridSpace[9];
			for (int i = 0; i < 9; i++)
			{
				var b = Button("Space" + (i + 1), canvas, null);
				b.transform.localPosition = new Vector3(760 + 200 * (i % 3), 740 - 200 * (i / 3), 0);
				var space = b.AddComponent<GridSpace>();
				space.button = b.GetComponent<Button>();
				space.buttonText = Label("Text", b);
				space.zvukKlik = click;
				space.Muzika = Clip("klik");
				space.button.onClick.AddListener(space.SetSpace);
				cont.spaces[i] = space;
			}
			cont.playerX = Side(canvas, "X", 360, cont);
			cont.playerO = Side(canvas, "O", 1560, cont);
			cont.activePlayerColor = new PlayerColor { panelColor = Color.white, textColor = Color.black };
			cont.inactivePlayerColor = new PlayerColor { panelColor = Color.gray, textColor = Color.white };
			cont.gameOverPanel = UI("GameOverPanel", canvas, 960, 540, 800, 400);
			cont.gameOverText = Label("GameOverText", cont.gameOverPanel);
			Button("RestartButton", cont.gameOverPanel, cont.RestartGame).transform.localPosition = new Vector3(0, -120, 0);
		}

		static Player Side(GameObject canvas, string side, float x, GameCont cont)
		{
			var panel = Button("Player" + side, canvas, () => cont.SetStartingSide(side));
			panel.transform.localPosition = new Vector3(x, 540, 0);
			return new Player { panel = panel.GetComponent<Image>(), button = panel.GetComponent<Button>(), text = Label("Text", panel, side) };
		}
	}
}
