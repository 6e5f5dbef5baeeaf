using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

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
	//本局是否已经复活过
	bool secondChance;
	const string rewardedAdUnitId = "YOUR_REWARDED_AD_UNIT_ID";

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
		// The handler is static, so a reloaded scene does not add a second one.
		RewardBasedVideoAd.Instance.OnAdRewarded -= HandleAdRewarded;
		RewardBasedVideoAd.Instance.OnAdRewarded += HandleAdRewarded;
		RewardBasedVideoAd.Instance.LoadAd (new AdRequest.Builder ().Build (), rewardedAdUnitId);
	}

	void Update () {
		UIController.instance.fractionText.text = fraction.ToString ();
		// 开始界面按返回键弹出退出窗口
		if (Input.GetKeyDown (KeyCode.Escape) && gameState == GameStateWLT.MENU) {
			gameState = GameStateWLT.EXIT;
			UIController.instance.ExitWindows.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// 开始游戏
	/// </summary>
	public void StartGame () {
		if (UIController.instance.rdStartGame && gameState == GameStateWLT.MENU) {
			gameState = GameStateWLT.GAMEPLAY;
			UIController.instance.StartWindos.gameObject.SetActive (false);
			UIController.instance.stopButton.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// 撞到树干：每局第一次可以看视频复活，第二次直接结束
	/// </summary>
	internal void Crash () {
		gameState = GameStateWLT.GAMEOVER;
		UIController.instance.stopButton.gameObject.SetActive (false);
		if (secondChance) {
			GameOver ();
		} else {
			secondChance = true;
			UIController.instance.ResurrectionWindows.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// 复活：播放激励视频
	/// </summary>
	public void Resurrection () {
		if (UIController.instance.ResurrectionWindows.gameObject.activeSelf) {
			RewardBasedVideoAd.Instance.Show ();
		}
	}

	static void HandleAdRewarded (object sender, Reward args) {
		instance.SecondRound ();
	}

	/// <summary>
	/// The reward: every tree of the earlier round goes back to the pool and the flight goes on.
	/// </summary>
	void SecondRound () {
		watchAds++;
		PlayerPrefs.SetInt ("watchAds", watchAds);
		theSecondround++;
		UIController.instance.ResurrectionWindows.gameObject.SetActive (false);
		UIController.instance.stopButton.gameObject.SetActive (true);
		gameState = GameStateWLT.GAMEPLAY;
	}

	/// <summary>
	/// 放弃复活
	/// </summary>
	public void GiveUp () {
		if (UIController.instance.ResurrectionWindows.gameObject.activeSelf) {
			GameOver ();
		}
	}

	void GameOver () {
		gameState = GameStateWLT.GAMEOVER;
		UIController.instance.ResurrectionWindows.gameObject.SetActive (false);
		UIController.instance.overWindows.gameObject.SetActive (true);
		UIController.instance.overText.text = fraction.ToString ();
		if (fraction > score) {
			score = fraction;
			PlayerPrefs.SetInt ("score", score);
		}
		playcount++;
		PlayerPrefs.SetInt ("playcount", playcount);
		PlayerPrefs.SetInt ("throughtree", throughtree);
		PlayerPrefs.SetInt ("maxcontinuousTree", maxcontinuousTree);
	}

	/// <summary>
	/// 重新开始
	/// </summary>
	public void Restart () {
		if (UIController.instance.overWindows.gameObject.activeSelf) {
			// Emptied before the reload, as CloseShop does.
			ShopIcon.iconlist.Clear ();
			ReloadTheScene ();
		}
	}

	/// <summary>
	/// 暂停
	/// </summary>
	public void Pause () {
		if (gameState == GameStateWLT.GAMEPLAY) {
			gameState = GameStateWLT.PAUSE;
			Time.timeScale = 0;
			UIController.instance.stopWindos.gameObject.SetActive (true);
		}
	}

	/// <summary>
	/// 继续
	/// </summary>
	public void Continue () {
		if (gameState == GameStateWLT.PAUSE) {
			gameState = GameStateWLT.GAMEPLAY;
			Time.timeScale = 1;
			UIController.instance.stopWindos.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// 退出游戏
	/// </summary>
	public void Quit () {
		if (gameState == GameStateWLT.EXIT) {
			Application.Quit ();
		}
	}

	/// <summary>
	/// 取消退出
	/// </summary>
	public void CancelExit () {
		if (gameState == GameStateWLT.EXIT) {
			gameState = GameStateWLT.MENU;
			UIController.instance.ExitWindows.gameObject.SetActive (false);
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
