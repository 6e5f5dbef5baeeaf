using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Starts the game: loads the scene, then reads commands, one a line, and prints the screen after
/// each. run N, touch X, release, back, or the name of a public method of the scene (a button).
/// </summary>
public static class Program {

	public static void Main () {
		SceneBuilder.Load ();
		EngineLoop.Run (1);
		Console.WriteLine (Screen ());
		string line;
		while (!Application.quitting && (line = Console.ReadLine ()) != null) {
			Execute (line);
			if (!Application.quitting) {
				Console.WriteLine (Screen ());
			}
		}
	}

	public static void Execute (string line) {
		string[] words = line.Split (new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) {
			return;
		}
		switch (words [0]) {
		case "run":
			EngineLoop.Run (int.Parse (words [1]));
			break;
		case "touch":
			Input.pointerDown = true;
			Input.mousePosition = new Vector3 (float.Parse (words [1], CultureInfo.InvariantCulture), UnityEngine.Screen.height / 2);
			break;
		case "release":
			Input.pointerDown = false;
			break;
		case "back":
			Input.backKeyDown = true;
			EngineLoop.Run (1);
			break;
		default:
			Press (words);
			break;
		}
	}

	/// <summary>Calls the method on the scene's object that has it, as a button would.</summary>
	static void Press (string[] words) {
		foreach (GameObject go in Objects ()) {
			foreach (MonoBehaviour b in go.GetComponents<MonoBehaviour> ()) {
				MethodInfo m = b.GetType ().GetMethod (words [0]);
				if (m != null && m.GetParameters ().Length == words.Length - 1) {
					m.Invoke (b, words.Length == 1 ? null : new object[] { int.Parse (words [1]) });
					return;
				}
			}
		}
		Console.WriteLine ("no button " + string.Join (" ", words));
	}

	/// <summary>The scene's active objects, parents first.</summary>
	static List<GameObject> Objects () {
		List<GameObject> found = new List<GameObject> ();
		foreach (GameObject go in EngineLoop.Roots) {
			Walk (go.transform, found);
		}
		return found;
	}

	static void Walk (Transform t, List<GameObject> found) {
		if (t.gameObject.activeInHierarchy) {
			found.Add (t.gameObject);
			for (int i = 0; i < t.childCount; i++) {
				Walk (t.GetChild (i), found);
			}
		}
	}

	/// <summary>The state, the active windows and the text of every active Text.</summary>
	public static string Screen () {
		List<string> windows = new List<string> ();
		foreach (FieldInfo f in typeof(UIController).GetFields ()) {
			Component c = f.GetValue (UIController.instance) as Component;
			if ((c is Transform || c is Button) && c.gameObject.activeInHierarchy) {
				windows.Add (f.Name);
			}
		}
		int trees = 0;
		List<string> texts = new List<string> ();
		foreach (GameObject go in Objects ()) {
			Text text = go.GetComponent<Text> ();
			if (text != null && text.text != "") {
				texts.Add (go.name + ": " + text.text.Replace ("\n", "\\n"));
			}
			if (go.name == "Tree") {
				trees++;
			}
		}
		Vector3 p = Player.instance.transform.position;
		return string.Format (CultureInfo.InvariantCulture, "state {0} | player ({1:0.00}, {2:0.00}) | trees {3} | skins {4} {5} {6}\nwindows: {7}\n{8}",
			GameController.instance.gameState, p.x, p.y, trees, GameController.playerMaterialNumber, GameController.treeSpriteNumber, GameController.theGroundMaterialNumber, string.Join (", ", windows), string.Join ("\n", texts)).TrimEnd ();
	}
}
