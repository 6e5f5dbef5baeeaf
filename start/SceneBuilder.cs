using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds the game's scene as the engine would load it, with the names that the scripts look up.
/// </summary>
public static class SceneBuilder {

	/// <summary>Loads the scene; SceneManager.LoadScene builds it again the same way.</summary>
	public static void Load () {
		EngineLoop.sceneBuilder = Build;
		EngineLoop.LoadScene ();
	}

	static GameObject Child (string name, GameObject parent, bool active = true) {
		GameObject go = new GameObject (name, parent.transform);
		go.SetActive (active);
		return go;
	}

	static void Build () {
		new GameObject ("Main Camera").AddComponent<Camera> ();
		new GameObject ("GameController").AddComponent<GameController> ();
		new GameObject ("MemoryPool").AddComponent<MemoryPool> ();
		GameObject audio = new GameObject ("AudioController");
		AudioController ac = audio.AddComponent<AudioController> ();
		ac.audiosource = audio.AddComponent<AudioSource> ();
		ac.upAD = Resources.Load<AudioClip> ("Audio/up");
		ac.tiggerAD = Resources.Load<AudioClip> ("Audio/trigger");
		// The grounds come before the UI, so their Start runs first.
		for (int i = 0; i < 3; i++) {
			GameObject ground = new GameObject ("TheGround" + (i + 1));
			ground.transform.position = new Vector3 (0, -14.91f * i);
			ground.AddComponent<SpriteRenderer> ();
			ground.AddComponent<TheGround> ();
		}
		GameObject player = new GameObject ("Player");
		player.tag = "player";
		player.AddComponent<SpriteRenderer> ();
		player.AddComponent<Collider> ().radius = 0.2f;
		player.AddComponent<Rigidbody> ();
		player.AddComponent<Player> ();
		BuildUI ();

		// Prefab Tree1: a trigger pass zone, the hidden animation, and the trunk that crashes.
		GameObject tree = new GameObject ("Tree1");
		tree.AddComponent<SpriteRenderer> ();
		Collider zone = tree.AddComponent<Collider> ();
		zone.isTrigger = true;
		zone.radius = 1f;
		Child ("Ani", tree, false).AddComponent<SpriteRenderer> ();
		Collider trunk = Child ("Trunk", tree).AddComponent<Collider> ();
		trunk.isTrigger = true;
		trunk.radius = 0.15f;
		Resources.Register ("Tree1", tree);
	}

	static void BuildUI () {
		GameObject canvas = new GameObject ("UIController");
		UIController ui = canvas.AddComponent<UIController> ();
		GameObject start = Child ("StartWindos", canvas);
		ui.StartWindos = start.transform;
		ui.maxfractionText = Child ("maxfractionText", start).AddComponent<Text> ();
		ui.muteButton = Child ("muteButton", start, false).AddComponent<Button> ();
		ui.shakeButton = Child ("shakeButton", start, false).AddComponent<Button> ();
		ui.captionButton = Child ("captionButton", start, false).AddComponent<Button> ();
		ui.fractionText = Child ("fractionText", canvas).AddComponent<Text> ();
		ui.plusText = Child ("plusText", canvas).AddComponent<Text> ();
		ui.praiseUI = Child ("praiseUI", canvas, false).AddComponent<Text> ();
		ui.stopButton = Child ("stopButton", canvas, false).AddComponent<Button> ();
		ui.stopWindos = Child ("stopWindos", canvas, false).transform;
		ui.ExitWindows = Child ("ExitWindows", canvas, false).transform;
		ui.ResurrectionWindows = Child ("ResurrectionWindows", canvas, false).transform;
		GameObject over = Child ("overWindows", canvas, false);
		ui.overWindows = over.transform;
		ui.overText = Child ("overText", over).AddComponent<Text> ();
		GameObject unlock = Child ("unlockWindows", canvas, false);
		unlock.transform.position = new Vector3 (540, 1500);
		Child ("Icon", unlock).AddComponent<Image> ();
		ui.unlockWindows = unlock.transform;
		ui.restartWondows = Child ("restartWondows", canvas).AddComponent<Image> ();

		GameObject shop = Child ("ShopWindos", canvas);
		ui.ShopWindos = shop.transform;
		string[] tabs = { "Change Play", "Change Tree", "Change TheGround" };
		string[] selections = { "Selection Player", "Selection Tree", "Selection TheGround" };
		Button[] buttons = new Button[3];
		for (int i = 0; i < 3; i++) {
			GameObject tab = Child (tabs [i], shop);
			GameObject content = Child ("Content", Child ("Viewport", tab));
			ui.skinWindows [i] = content.AddComponent<GridLayoutGroup> ();
			for (int j = 0; j < 5; j++) {
				GameObject icon = Child ("Icon" + j, content);
				icon.AddComponent<Image> ();
				Child ("State", icon).AddComponent<Image> ();
			}
			Child ("Object", Child (selections [i], shop)).AddComponent<Image> ();
			GameObject button = Child ("SkinButton" + i, shop);
			button.AddComponent<Image> ();
			Child ("State", button).AddComponent<Image> ();
			Child ("Object", button).AddComponent<Image> ();
			buttons [i] = button.AddComponent<Button> ();
		}
		ui.changePlayer = shop.transform.FindChild (tabs [0]);
		ui.changeTree = shop.transform.FindChild (tabs [1]);
		ui.changeTheGround = shop.transform.FindChild (tabs [2]);
		ui.playerSkinButton = buttons [0];
		ui.treeSkinButton = buttons [1];
		ui.theGroundSkinButton = buttons [2];
		ui.unlockingInstructions = Child ("unlockingInstructions", shop).AddComponent<Text> ();
	}
}
