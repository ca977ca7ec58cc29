using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityPlayer
{
	/// <summary>
	/// The player's scene table: for each scene, which game scripts sit on which named objects.
	/// Only what the game's own lookups imply; everything else is a blank placeholder (see README).
	/// </summary>
	public static partial class Scenes
	{
		public static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
		{
			["Game"] = Game,
			["ChooseLevel"] = ChooseLevel,
			["NewProductImage"] = NewProductImage,
		};

		public static bool Build(string name)
		{
			if (!table.TryGetValue(name, out var build)) return false;
			build();
			return true;
		}

		static GameObject Make(string name, Transform parent = null, params Type[] components)
		{
			var g = new GameObject(name, components);
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		// The game scene.
		static void Game()
		{
			Make("Car", null, typeof(CarMovement));
			Make("Car2", null, typeof(CarMovement2));
			Make("Car3", null, typeof(CarMovement3));
			Make("Car4", null, typeof(CarMovement4));
			Make("Engine", null, typeof(SpinEngines));
			Make("EngineY", null, typeof(SpinEnginesY));
			Make("Line", null, typeof(LineRenderer), typeof(DrawLine));
			var audience = Make("Audience", null, typeof(Audience));
			for (int i = 0; i < 3; i++) Make("Person" + i, audience.transform, typeof(Animation));
		}
	}
}
