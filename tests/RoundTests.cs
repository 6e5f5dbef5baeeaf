/*
 * Follows a round from crash to end: the second chance offered once per round, the progress kept
 * when the player gives up, the restart back to the menu, and pause and the back key. State is
 * read from the screen line, from PlayerPrefs and from the static instances.
 */
using UnityEngine;
using Xunit;

public class RoundTests {

	[Fact]
	public void ACrashOffersTheSecondChanceOnceARound () {
		Game.New ();
		Game.ClearForest ();
		Game.Type ("StartGame");
		// A trunk straight under the player, 3 below at x 0, makes the player crash within sixty
		// frames.
		Tree trunk = Game.Plant (0, 3);
		string screen = Game.Type ("run 60");
		Assert.Contains ("state GAMEOVER", screen);
		Assert.Contains ("windows: ResurrectionWindows", screen);
		float y = Player.instance.transform.position.y;
		// Ten more frames must leave y unchanged, so the fall has stopped after the crash.
		Game.Type ("run 10");
		Assert.Equal (y, Player.instance.transform.position.y);

		screen = Game.Type ("Resurrection", "run 10");
		Assert.Contains ("ad: rewarded video shown", screen);
		Assert.Contains ("state GAMEPLAY", screen);
		Assert.Equal (1, PlayerPrefs.GetInt ("watchAds"));
		Assert.Equal (1, GameController.instance.theSecondround);
		// After the ad the blocking trunk must be gone, so the player can fall past the old y.
		Assert.False (trunk.gameObject.activeSelf);
		Assert.True (Player.instance.transform.position.y < y);

		// A second crash in the same round must skip the offer and show the over window.
		Game.Plant (0, 3);
		screen = Game.Type ("run 60");
		Assert.Contains ("windows: overWindows", screen);
		Assert.DoesNotContain ("ResurrectionWindows", screen);
	}

	[Fact]
	public void GameOverKeepsTheProgressAndRestartReloads () {
		// Starting from score 1, playcount 49, throughtree 10 and a best chain of 5, one pass at x
		// +1 scores 2 and the trunk at x 0 ends the round. GiveUp then saves best 2, playcount 50
		// and throughtree 11, and keeps 5 because the new chain of 1 is lower.
		Game.New (("score", 1), ("playcount", 49), ("throughtree", 10), ("maxcontinuousTree", 5));
		Game.ClearForest ();
		Game.Type ("StartGame");
		Game.Plant (1, 3);
		Game.Plant (0, 6);
		Game.Type ("run 120");
		string screen = Game.Type ("GiveUp");
		Assert.Contains ("windows: overWindows", screen);
		Assert.Contains ("overText: 2", screen);
		Assert.Equal (2, PlayerPrefs.GetInt ("score"));
		Assert.Equal (50, PlayerPrefs.GetInt ("playcount"));
		Assert.Equal (11, PlayerPrefs.GetInt ("throughtree"));
		Assert.Equal (5, PlayerPrefs.GetInt ("maxcontinuousTree"));

		screen = Game.Type ("Restart", "run 5");
		// Five frames into the restart the fade image is past alpha 0.4; seven frames later the
		// menu is back with the new best.
		Assert.True (UIController.instance.restartWondows.color.a > 0.4f);
		screen = Game.Type ("run 7");
		Assert.Contains ("state MENU", screen);
		Assert.Contains ("maxfractionText: best:2", screen);
		// The playcount of 50 meets an unlock condition, so the reloaded menu shows the unlock
		// window, and the icon list holds 15 entries again.
		Assert.Contains ("unlockWindows", screen);
		Assert.Equal (15, ShopIcon.iconlist.Count);
	}

	[Fact]
	public void PauseStopsTimeAndTheBackKeyOffersToQuit () {
		Game.New ();
		Game.Type ("StartGame", "run 20");
		string screen = Game.Type ("Pause", "run 50");
		// Fifty paused frames leave the player at y -2, and ten frames after Continue it is at -3.
		Assert.Contains ("state PAUSE | player (0.00, -2.00)", screen);
		Assert.Contains ("stopWindos", screen);
		screen = Game.Type ("Continue", "run 10");
		Assert.Contains ("state GAMEPLAY | player (0.00, -3.00)", screen);
		Assert.DoesNotContain ("stopWindos", screen);

		Game.New ();
		// On the menu the back key opens the exit window; CancelExit closes it, and back then Quit
		// prints quit and sets Application.quitting.
		screen = Game.Type ("back");
		Assert.Contains ("state EXIT", screen);
		Assert.Contains ("ExitWindows", screen);
		Assert.DoesNotContain ("ExitWindows", Game.Type ("CancelExit"));
		Assert.Contains ("quit", Game.Type ("back", "Quit"));
		Assert.True (Application.quitting);
	}
}
