using UnityEngine;
using static Start.Build;

namespace Start
{
	/// <summary>The colouring book scene.</summary>
	public static class Coloring
	{
		public static void Register() { }
	}
}
