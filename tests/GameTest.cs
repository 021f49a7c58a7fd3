using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// The engine's state is global, so tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each test starts from an empty engine, with the example's scenes and prefabs registered unless it
// builds its own objects, and fails if a script threw.
public abstract class GameTest : IDisposable {

	protected GameTest (bool scenes = true) {
		Host.Reset ();
		UnityEngine.Random.InitState (7);
		if (scenes) {
			Scenes.Register ();
		}
	}

	public void Dispose () => Assert.Equal (new string[0], Host.lines.Where (line => line.StartsWith ("Exception")));

	// Unity's null: true once the object is destroyed.
	protected static void Gone (UnityEngine.Object obj) => Assert.True (obj == null);

	protected static GameObject Find (string name) => GameObject.Find (name);
	protected static T Find<T> (string name) => GameObject.Find (name).GetComponent<T> ();
	protected static int Pref (string key) => PlayerPrefs.GetInt (key);
	protected static int Count (string line) => Host.lines.Count (l => l == line);

	protected static void Load (string scene) {
		Host.LoadScene (scene);
		Host.Frame ();
	}

	// A click on a UI button, then a frame.
	protected static void Click (string name, string method, object argument = null) {
		Find (name).SendMessage (method, argument);
		Host.Frame ();
	}

	protected static GameObject Make (string name, float x = 0f, float y = 0f, string tag = "Untagged", params Type[] components) {
		GameObject made = new GameObject (name, components);
		made.tag = tag;
		made.transform.position = new Vector3 (x, y);
		return made;
	}

	protected static T Field<T> (object owner, string name) =>
		(T)owner.GetType ().GetField (name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue (owner);
}
