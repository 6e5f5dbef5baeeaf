using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

/// <summary>
/// Scene singleton for the round and the kept progress. Progress and settings live in PlayerPrefs;
/// the skin numbers are static so that they hold across scene reloads.
/// </summary>
public class GameController : MonoBehaviour {

	public static GameController instance;

	public static int playerMaterialNumber;
	public static int treeSpriteNumber;
	public static int theGroundMaterialNumber;

	public GameStateWLT gameState;

	//连续登录天数（今天算一天）
	public int landNum;
	//最高分
	public int score;
	public int watchAds;
	public int playcount;
	public int throughtree;
	public int maxcontinuousTree;
	public int theSecondround;
	public int multiPlus;
	//本局分数
	public int fraction;

	public bool shake {
		get { return PlayerPrefs.GetInt ("shake", 1) == 1; }
		set { PlayerPrefs.SetInt ("shake", value ? 1 : 0); }
	}
	public bool mute {
		get { return PlayerPrefs.GetInt ("mute", 0) == 1; }
		set { PlayerPrefs.SetInt ("mute", value ? 1 : 0); }
	}
	public bool opencaption {
		get { return PlayerPrefs.GetInt ("opencaption", 1) == 1; }
		set { PlayerPrefs.SetInt ("opencaption", value ? 1 : 0); }
	}

	/// <summary>
	/// Skins unlocked beside the three defaults.
	/// </summary>
	public int skinnum {
		get {
			int num = 0;
			foreach (int id in ShopIcon.iconDic.Keys) {
				if (id % 1000 != 0 && PlayerPrefs.GetInt ("whetherToUnlock" + id) == 1) {
					num++;
				}
			}
			return num;
		}
	}

	void Awake () {
		instance = this;
		gameState = GameStateWLT.MENU;
		Time.timeScale = 1;
		playerMaterialNumber = PlayerPrefs.GetInt ("playerMaterialNumber");
		treeSpriteNumber = PlayerPrefs.GetInt ("treeSpriteNumber");
		theGroundMaterialNumber = PlayerPrefs.GetInt ("theGroundMaterialNumber");
		// 连续登录：昨天来过加一天，隔了一天以上从一开始
		int today = (int)(System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay);
		int lastDay = PlayerPrefs.GetInt ("lastDay");
		landNum = PlayerPrefs.GetInt ("landNum");
		if (lastDay != today) {
			landNum = lastDay == today - 1 ? landNum + 1 : 1;
			PlayerPrefs.SetInt ("landNum", landNum);
			PlayerPrefs.SetInt ("lastDay", today);
		}
		score = PlayerPrefs.GetInt ("score");
		watchAds = PlayerPrefs.GetInt ("watchAds");
		playcount = PlayerPrefs.GetInt ("playcount");
		throughtree = PlayerPrefs.GetInt ("throughtree");
		maxcontinuousTree = PlayerPrefs.GetInt ("maxcontinuousTree");
	}

	void Update () {
		UIController.instance.fractionText.text = fraction.ToString ();
	}

	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartGame () {
		if (UIController.instance.rdStartGame && gameState == GameStateWLT.MENU) {
			gameState = GameStateWLT.GAMEPLAY;
			UIController.instance.StartWindos.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 重新加载场景
	/// </summary>
	public void ReloadTheScene () {
		StartCoroutine (IEReloadTheScene ());
	}

	IEnumerator IEReloadTheScene () {
		// restartWondows fades in over ten frames before the scene loads again.
		Image restart = UIController.instance.restartWondows;
		while (restart.color.a < 1) {
			restart.color += new Color (0, 0, 0, 0.1f);
			yield return 0;
		}
		SceneManager.LoadScene (0);
	}
}
