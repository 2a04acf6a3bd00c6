using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Drives the scenes as the example builds them, with the example's own input lines.</summary>
public abstract class Game
{
	protected List<string> shown = new List<string>();

	static Game()
	{
		Scenes.Install();
	}

	/// <summary>Loads the scene and runs its first frame; what that shows is left out.</summary>
	protected void Load(string scene)
	{
		Host.Load(scene);
		Host.Step(1 / 60f);
		Host.TakeShown();
	}

	protected void Run(params string[] lines)
	{
		foreach (var line in lines)
		{
			InputLines.Run(line);
		}
		shown.AddRange(Host.TakeShown());
	}

	protected static T Find<T>(string name) where T : Component
	{
		return UnityEngine.Object.FindObjectsOfType(typeof(T)).Cast<T>().First(c => c.gameObject.name == name);
	}

	protected static GameObject Named(string name)
	{
		return Find<Transform>(name).gameObject;
	}
}
