using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>Starts the game as the start program does and types its commands.</summary>
static class Game {

	public static string New (params (string key, int value)[] prefs) {
		PlayerPrefs.path = Path.Combine (Path.GetTempPath (), "game-tests-PlayerPrefs.txt");
		PlayerPrefs.DeleteAll ();
		foreach (var p in prefs) {
			PlayerPrefs.SetInt (p.key, p.value);
		}
		ShopIcon.iconlist.Clear ();
		ShopIcon.unlocklist.Clear ();
		UIController.timeSinceLoad = 0;
		Application.quitting = false;
		SceneBuilder.Load ();
		return Type ("run 10");
	}

	/// <summary>What the commands print, the screen last.</summary>
	public static string Type (params string[] commands) {
		return Capture (() => {
			foreach (string command in commands) {
				Program.Execute (command);
			}
		}) + Program.Screen ();
	}

	public static string Capture (Action action) {
		TextWriter console = Console.Out;
		StringWriter output = new StringWriter ();
		Console.SetOut (output);
		try {
			action ();
		} finally {
			Console.SetOut (console);
		}
		return output.ToString ().Replace ("\r", "");
	}

	public static List<Tree> Trees () {
		List<Tree> trees = new List<Tree> ();
		foreach (GameObject go in EngineLoop.Roots) {
			Tree t = go.GetComponent<Tree> ();
			if (t != null) {
				trees.Add (t);
			}
		}
		return trees;
	}

	/// <summary>Sends every tree to the pool, leaving the way clear.</summary>
	public static void ClearForest () {
		foreach (Tree t in Trees ()) {
			t.DsTree ();
		}
	}

	/// <summary>Starts the round on a clear way with three trees to pass, the third at x6.</summary>
	public static Tree PlantThree () {
		ClearForest ();
		Type ("StartGame");
		Tree first = Plant (1f, 3);
		Plant (-1f, 4);
		Plant (1f, 5);
		return first;
	}

	/// <summary>Plants a tree on the player's way down, its trunk x units to the side.</summary>
	public static Tree Plant (float x, float below) {
		Vector3 p = Player.instance.transform.position;
		Tree.CreateTree (new Vector3 (p.x + x, p.y - below, -2), ResManage.tree);
		List<Tree> trees = Trees ();
		return trees.Find (t => t.transform.position.y == p.y - below && t.gameObject.activeSelf);
	}
}
