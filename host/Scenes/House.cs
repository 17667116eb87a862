using UnityEngine;
using static Start.Build;

namespace Start
{
	/// <summary>Scene 1, the pet's house.</summary>
	public static class House
	{
		public static void Register() { Host.Register(1, "House", Scene); }

		static void Scene()
		{
			MainCamera();
		}
	}
}
