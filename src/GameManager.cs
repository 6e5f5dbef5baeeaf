using UnityEngine;

/// <summary>
/// Store page, share, and Google Play Games leaderboard and achievements, reached through Social.
/// </summary>
public static class GameManager {

	static string storePage {
		get { return "https://play.google.com/store/apps/details?id=" + Application.identifier; }
	}

	/// <summary>
	/// 评价游戏
	/// </summary>
	public static void RateGame () {
		Application.OpenURL ("market://details?id=" + Application.identifier);
	}

	/// <summary>
	/// 分享游戏
	/// </summary>
	public static void ShareOther () {
		Application.OpenURL ("mailto:?body=" + storePage);
	}

	/// <summary>
	/// 排行榜：登录，上传最高分，显示排行榜
	/// </summary>
	public static void ShowLeaderboardsRequested (int score, int n) {
		Social.localUser.Authenticate (success => {
			if (success) {
				Social.ReportScore (score, GPGSIds.leaderboard_score, reported => {});
				Social.ShowLeaderboardUI ();
			}
		});
	}

	/// <summary>
	/// 成就：登录，解锁达到条件的成就，显示成就
	/// </summary>
	public static void ShowAchievementsRequested (int score, int maxcontinuousTree, int playcount, int skinnum) {
		Social.localUser.Authenticate (success => {
			if (success) {
				int allskins = 0;
				foreach (int id in ShopIcon.iconDic.Keys) {
					if (id % 1000 != 0) {
						allskins++;
					}
				}
				Unlock (GPGSIds.achievement_3000_points, score >= 3000);
				Unlock (GPGSIds.achievement_5000_points, score >= 5000);
				Unlock (GPGSIds.achievement_10000_points, score >= 10000);
				Unlock (GPGSIds.achievement_15000_points, score >= 15000);
				Unlock (GPGSIds.achievement_play_500_games, playcount >= 500);
				Unlock (GPGSIds.achievement_play_1000_games, playcount >= 1000);
				Unlock (GPGSIds.achievement_continuously_through_50_pine_trees, maxcontinuousTree >= 50);
				Unlock (GPGSIds.achievement_continuously_through_100_pine_trees, maxcontinuousTree >= 100);
				Unlock (GPGSIds.achievement_continuously_through_200_pine_trees, maxcontinuousTree >= 200);
				Unlock (GPGSIds.achievement_continuously_through_500_pine_trees, maxcontinuousTree >= 500);
				Unlock (GPGSIds.achievement_unlock_5_skins, skinnum >= 5);
				Unlock (GPGSIds.achievement_unlock_10_skins, skinnum >= 10);
				Unlock (GPGSIds.achievement_unlock_all_skins, skinnum >= allskins);
				Social.ShowAchievementsUI ();
			}
		});
	}

	static void Unlock (string achievement, bool reached) {
		if (reached) {
			Social.ReportProgress (achievement, 100.0, unlocked => {});
		}
	}
}
