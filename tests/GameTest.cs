using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine's state is static, as Unity's is: tests run one at a time, each from empty PlayerPrefs.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

public abstract class GameTest {
	readonly StringWriter output = new StringWriter ();

	protected GameTest () {
		PlayerPrefs.DeleteAll ();
		System.Console.SetOut (output);
	}

	// What was printed since the last call: sounds, the log, opened addresses.
	protected string Said () {
		string said = output.ToString ();
		output.GetStringBuilder ().Clear ();
		return said;
	}

	protected static bool Shown (string name) => GameObject.Find (name) != null;
	protected static string TextOf (string name) => GameObject.Find (name).GetComponent<Text> ().text;
	protected static Image ImageOf (string name) => GameObject.Find (name).GetComponent<Image> ();
}
