using System.Linq;
using Start;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Tests
{
	public class MiniGamesTests : Play
	{
		static string[] Board() { return Enumerable.Range(1, 9).Select(i => Get<GridSpace>("Space" + i).buttonText.text).ToArray(); }
		static bool Line(string[] b, string s)
		{
			int[][] lines = { new[] { 0, 1, 2 }, new[] { 3, 4, 5 }, new[] { 6, 7, 8 }, new[] { 0, 3, 6 }, new[] { 1, 4, 7 }, new[] { 2, 5, 8 }, new[] { 0, 4, 8 }, new[] { 2, 4, 6 } };
			return lines.Any(l => l.All(i => b[i] == s));
		}

		[Fact]
		public void TicTacToeSidesTakeTurns()
		{
			Host.Load(10);
			Do("click Space5");
			Assert.Equal("", Board()[4]);
			Do("click PlayerX", "click Space5");
			Assert.Equal("X", Board()[4]);
			Assert.Equal(Color.white, Get<Image>("PlayerO").color);
			Do("wait 1.2");
			Assert.Equal(1, Board().Count(s => s == "O"));
			Assert.Equal(Color.white, Get<Image>("PlayerX").color);
			Assert.Equal(Color.gray, Get<Image>("PlayerO").color);
		}

		[Fact]
		public void TicTacToeLineWinsFullGridDraws()
		{
			Host.Load(10);
			bool won = false, drew = false;
			for (int game = 0; game < 200 && !(won && drew); game++)
			{
				Do("click PlayerO");
				while (!Get("GameOverPanel").activeSelf)
				{
					Do("click Space" + (System.Array.IndexOf(Board(), "") + 1), "wait 1.1");
				}
				var b = Board();
				string result = Get<Text>("GameOverText").text;
				if (result == "Draw!") { drew = true; Assert.DoesNotContain("", b); Assert.False(Line(b, "X") || Line(b, "O")); }
				else { won = true; Assert.True(Line(b, result.Substring(0, 1)), result); }
				Do("click RestartButton");
				Assert.All(Board(), s => Assert.Equal("", s));
			}
			Assert.True(won && drew);
		}
	}
}
