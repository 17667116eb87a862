using UnityEngine;
using static Start.Build;

namespace Start
{
	/// <summary>Scenes 18, 8 and 10: draw lines, cars and tic-tac-toe.</summary>
	public static class MiniGames
	{
		public static void Register() { }
	}
}
