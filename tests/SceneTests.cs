using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The scenes share the engine's static state (PlayerPrefs, Time), so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Loads a scene of the example with no saved PlayerPrefs and reads its objects.
/// </summary>
public class SceneTests {

	protected Scene scene;

	public SceneTests ()
	{
		PlayerPrefs.DeleteAll ();
		Time.timeScale = 1f;
	}

	protected void Load (string name)
	{
		scene = Scene.Load (name);
	}

	protected bool On (string name)
	{
		return scene [name].activeSelf;
	}

	protected string Text (string name)
	{
		return scene [name].GetComponent<Text> ().text;
	}

	protected string Material (string name)
	{
		return scene [name].GetComponent<Renderer> ().material.name;
	}

	/// <summary>
	/// What the action printed.
	/// </summary>
	protected static string Printed (Action action)
	{
		TextWriter before = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (before);
		}
		return output.ToString ();
	}
}
