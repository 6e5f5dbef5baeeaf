/*
 * Checks menu actions through the Game helper: the settings toggles and their effect during play,
 * the rate and share links, and the leaderboard and achievement reports. All of these are read
 * from the captured console text. Game.New rewrites PlayerPrefs before loading, so each test sets
 * only the values it needs.
 */
using UnityEngine;
using Xunit;

public class MenuTests {

	[Fact]
	public void SettingsToggleTakeEffectAndAreKept () {
		Assert.DoesNotContain ("muteButton", Game.New ());
		// switchSettingUp shows the three toggle buttons beside the start window, listed on screen
		// in this order.
		Assert.Contains ("windows: muteButton, shakeButton, captionButton, StartWindos", Game.Type ("switchSettingUp"));
		Game.Type ("SettingUp 2", "SettingUp 1", "CloseShop", "run 12");
		// The two SettingUp commands leave mute on and shake off.
		Assert.True (GameController.instance.mute);
		Assert.False (GameController.instance.shake);

		Game.PlantThree ();
		// With those settings the same three passes still score 12 but print no sound or vibrate
		// line.
		string screen = Game.Type ("run 90");
		Assert.Contains ("fractionText: 12", screen);
		Assert.DoesNotContain ("sound", screen);
		Assert.DoesNotContain ("vibrate", screen);
	}

	[Fact]
	public void RateAndShareOpenTheStorePage () {
		Game.New ();
		// Both links end with Application.identifier; the share link wraps the store page in a
		// mailto body.
		Assert.Contains ("open url: market://details?id=" + Application.identifier, Game.Type ("Evaluate"));
		Assert.Contains ("open url: mailto:?body=https://play.google.com/store/apps/details?id=" + Application.identifier, Game.Type ("Share"));
	}

	[Fact]
	public void LeaderboardReportsTheBestScore () {
		Game.New (("score", 345));
		string output = Game.Type ("Rank");
		// Sign-in, the report of the saved best to the leaderboard id and the leaderboard display
		// must print on three consecutive lines in that order.
		Assert.Contains ("signed in\nscore 345 reported to " + GPGSIds.leaderboard_score + "\nleaderboard shown", output);
	}

	[Fact]
	public void AchievementsUnlockAtTheirThresholds () {
		// With score 5000, playcount 500 and a chain of 100, each achievement up to those values
		// is reported and the next step above is not.
		Game.New (("score", 5000), ("playcount", 500), ("maxcontinuousTree", 100));
		string output = Game.Type ("Achievement");
		Assert.Contains (GPGSIds.achievement_3000_points, output);
		Assert.Contains (GPGSIds.achievement_5000_points, output);
		Assert.DoesNotContain (GPGSIds.achievement_10000_points, output);
		Assert.Contains (GPGSIds.achievement_play_500_games, output);
		Assert.DoesNotContain (GPGSIds.achievement_play_1000_games, output);
		Assert.Contains (GPGSIds.achievement_continuously_through_100_pine_trees, output);
		Assert.DoesNotContain (GPGSIds.achievement_continuously_through_200_pine_trees, output);
		// Six skins unlock by these scores and games.
		Assert.Contains (GPGSIds.achievement_unlock_5_skins, output);
		Assert.DoesNotContain (GPGSIds.achievement_unlock_10_skins, output);
		// Everything before the first state line is the achievement output, and it must end with
		// the achievements shown line.
		Assert.EndsWith ("achievements shown", output.Substring (0, output.IndexOf ("\nstate")).TrimEnd ());

		// With 12 in the fourth argument, the ten-skin and all-skin achievements are reported;
		// with 11 the all-skin one is not.
		string all = Game.Capture (() => GameManager.ShowAchievementsRequested (0, 0, 0, 12));
		Assert.Contains (GPGSIds.achievement_unlock_10_skins, all);
		Assert.Contains (GPGSIds.achievement_unlock_all_skins, all);
		Assert.DoesNotContain (GPGSIds.achievement_unlock_all_skins, Game.Capture (() => GameManager.ShowAchievementsRequested (0, 0, 0, 11)));
	}
}
