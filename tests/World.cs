using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A fresh game for each test: no objects, its own prefs file, a new GameManager, the example's scenes,
/// and what the game prints kept in output.
/// </summary>
public abstract class World
{
	protected StringWriter output = new StringWriter ();
	protected string prefsFile = Path.Combine (Path.GetTempPath (), Guid.NewGuid () + ".prefs");

	protected World ()
	{
		Engine.Reset ();
		PlayerPrefs.path = prefsFile;
		typeof (GameManager).GetField ("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue (null, null);
		Billing.paid = false;
		Console.SetOut (output);
		Scenes.Register ();
	}

	protected static GameManager Game => GameManager.Instance;

	protected static void Play (string line) => Scenes.Play (line);

	protected static GameObject Find (string name) => GameObject.Find (name);

	protected static string Text (string name) => Find (name).GetComponent<Text> ().text;

	protected static string Playing (string name)
	{
		foreach (AnimationState state in Find (name).GetComponent<Animation> ())
			if (state.enabled)
				return state.name;
		return null;
	}

	protected int Printed (string line) => output.ToString ().Split ('\n').Count (l => l.TrimEnd () == line);

	// Scene 1, then the level it loads, with the level's Starts run.
	protected static void StartLevel ()
	{
		Play ("load 1");
	}
}
