/*
 * The start: does Unity's part. It loads the Lobby, then reads commands from standard input, one a
 * line, until the input ends or the game quits: click NAME, wait SECONDS, show.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program {

	public static void Main () {
		bool quit = false;
		Application.quitting += () => quit = true;
		Load ("Lobby");
		for (string line; !quit && (line = Console.ReadLine ()) != null;) {
			string[] word = line.Split (' ', 2, StringSplitOptions.RemoveEmptyEntries);
			if (word.Length == 2 && word[0] == "click") {
				Click (word[1]);
			} else if (word.Length == 2 && word[0] == "wait" && float.TryParse (word[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds)) {
				Wait (seconds);
			} else if (word.Length == 1 && word[0] == "show") {
				Show ();
			} else if (word.Length > 0) {
				Console.WriteLine ("commands: click NAME, wait SECONDS, show");
			}
		}
	}

	// Builds the scene and runs its first frame, where the scripts start.
	public static void Load (string scene) {
		Scenes.Register ();
		SceneManager.LoadScene (scene);
		Engine.Step ();
	}

	// A tap on the button of the active object NAME; the frame it falls in then runs.
	public static void Click (string name) {
		Button button = GameObject.Find (name)?.GetComponent<Button> ();
		if (button == null) {
			Console.WriteLine (name + " is not on the screen");
		} else if (!button.interactable) {
			Console.WriteLine (name + " is not interactable");
		} else {
			button.onClick.Invoke ();
		}
		Engine.Step ();
	}

	public static void Wait (float seconds) {
		for (int i = 0; i < Math.Ceiling (seconds / Engine.FrameTime); i++) {
			Engine.Step ();
		}
	}

	public static void Show () {
		foreach (GameObject go in UnityEngine.Object.FindObjectsOfType<GameObject> ()) {
			string line = go.name;
			Text text = go.GetComponent<Text> ();
			if (text != null) {
				line += " \"" + text.text.Replace ("\n", " ") + "\"";
			}
			Image image = go.GetComponent<Image> ();
			if (image != null) {
				line += " image " + image.sprite?.name + " fill " + image.fillAmount + " alpha " + image.color.a;
			}
			SpriteRenderer sprite = go.GetComponent<SpriteRenderer> ();
			if (sprite != null) {
				line += " sprite " + sprite.sprite?.name;
			}
			Animator anim = go.GetComponent<Animator> ();
			if (anim != null) {
				foreach (var b in anim.bools) {
					line += b.Value ? " " + b.Key : "";
				}
			}
			Console.WriteLine (line);
		}
	}
}
