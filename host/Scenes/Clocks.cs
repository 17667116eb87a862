using UnityEngine;
using static Start.Build;

namespace Start
{
	/// <summary>Scene 5, the clocks mini-game.</summary>
	public static class Clocks
	{
		public static void Register() { }
	}
}
