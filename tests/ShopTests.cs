/*
 * Checks the skin shop: praise captions, choosing and refusing skins, unlock badges and pop-ups,
 * unlock thresholds and the default skins. Icons are looked up by iconNum in ShopIcon.iconlist,
 * which Game.New clears before each load. Tab badges are read as the alpha of each tab's State
 * image.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests {

	/// <summary>
	/// List.Find returns null when no icon has that number, and the caller's next member access
	/// then throws.
	/// </summary>
	static ShopIcon Icon (int iconNum) {
		return ShopIcon.iconlist.Find (i => i.iconNum == iconNum);
	}

	static float Badge (Button tab) {
		// The tests treat alpha 1 as a shown badge and 0 as a hidden one.
		return tab.transform.FindChild ("State").GetComponent<Image> ().color.a;
	}

	[Fact]
	public void PraiseGrowsAndVanishesOnlyWithCaptionsOn () {
		// The same round is played with captions on and off; a praise line from the listed words
		// appears only with them on, with its font already past 1, and is gone fifty frames later.
		foreach (bool captions in new[] { true, false }) {
			Game.New (("opencaption", captions ? 1 : 0));
			Game.PlantThree ();
			string screen = Game.Type ("run 60");
			Assert.Equal (captions, screen.Contains ("praiseUI: "));
			if (captions) {
				Assert.Matches ("praiseUI: (Flight Master|Exquisite|Royal Pilot|Unstoppable|Sky Is Yours|King Of Sky)", screen);
				Assert.True (UIController.instance.praiseUI.fontSize > 1);
				Assert.DoesNotContain ("praiseUI", Game.Type ("run 50"));
			}
		}
	}

	[Fact]
	public void TheShopChoosesUnlockedSkinsAndExplainsLockedOnes () {
		Game.New (("score", 1000));
		// With score 1000 skin 2 can be chosen, while choosing skin 3 only shows its condition at
		// 0 of 1 and the choice stays at 2.
		Assert.Contains ("windows: playerSkinButton, treeSkinButton, theGroundSkinButton, ShopWindos, changePlayer", Game.Type ("OpenShop", "run 1"));
		Game.Type ("ChangePlayer 2", "run 12");
		Assert.Equal (2, PlayerPrefs.GetInt ("playerMaterialNumber"));
		// Choosing marks icon 1002 InUse and the default 1000 NotUsed, and the shop preview
		// switches to sprite 2.
		Assert.Equal (IconState.InUse, Icon (1002).iconstate);
		Assert.Equal (IconState.NotUsed, Icon (1000).iconstate);
		Assert.Equal ("ShopPlayer/2", UIController.instance.ShopWindos.FindChild ("Selection Player").FindChild ("Object").GetComponent<Image> ().sprite.name);

		string screen = Game.Type ("ChangePlayer 3", "run 12");
		Assert.Contains ("unlockingInstructions: Obtain Sencond Chance\\n\\n(0/1)", screen);
		Assert.Equal (2, GameController.playerMaterialNumber);
		Assert.Contains ("changeTree", Game.Type ("OpenChangeTreeWindows"));

		screen = Game.Type ("CloseShop", "run 12");
		// Closing the shop prints skins 2 0 0 and puts material 2 on the player.
		Assert.Contains ("skins 2 0 0", screen);
		Assert.Equal ("Player/2", Player.instance.GetComponent<SpriteRenderer> ().material.name);
	}

	[Fact]
	public void NewUnlocksBadgeTheirTabsAndPopUpOnceEach () {
		// Playcount 100 unlocks icon 1004, which shows as New with badge sprite 1; the player and
		// tree tabs get badges, and the ground tab does not.
		string screen = Game.New (("playcount", 100));
		Assert.Contains ("unlockWindows", screen);
		Assert.Equal (IconState.New, Icon (1004).iconstate);
		Assert.Equal ("ShopIconState/1", Icon (1004).transform.GetChild (0).GetComponent<Image> ().sprite.name);
		Assert.Equal (1, Badge (UIController.instance.playerSkinButton));
		Assert.Equal (1, Badge (UIController.instance.treeSkinButton));
		Assert.Equal (0, Badge (UIController.instance.theGroundSkinButton));
		// The unlock window is still up after 100 frames and gone after another 100.
		Assert.Contains ("unlockWindows", Game.Type ("run 100"));
		Assert.DoesNotContain ("unlockWindows", Game.Type ("run 100"));

		// Choosing skin 4 clears the player badge, no pop-up returns after closing, and tree icon
		// 2004 stays New.
		Game.Type ("ChangePlayer 4");
		Assert.Equal (0, Badge (UIController.instance.playerSkinButton));
		Assert.DoesNotContain ("unlockWindows", Game.Type ("CloseShop", "run 12"));
		Assert.Equal (IconState.New, Icon (2004).iconstate);
	}

	[Fact]
	public void AConditionIsMetExactlyAtItsValue () {
		Game.New (("playcount", 49));
		// At playcount 49 icon 1004 is locked and its text ends with 49/50; at exactly 50 it
		// unlocks.
		Assert.False (Icon (1004).whetherToUnlock);
		Assert.EndsWith ("(49/50)", Icon (1004).myExplain);
		Game.New (("playcount", 50));
		Assert.True (Icon (1004).whetherToUnlock);

		// Today is counted in whole days since DateTime's minimum value; a lastDay of yesterday
		// with landNum 1 raises landNum to 2, which meets icon 1001's condition.
		int today = (int)(System.DateTime.Today.Ticks / System.TimeSpan.TicksPerDay);
		Game.New (("lastDay", today - 1), ("landNum", 1));
		Assert.Equal (2, GameController.instance.landNum);
		Assert.True (Icon (1001).whetherToUnlock);
	}

	[Fact]
	public void DefaultSkinsGoFromNewStraightToInUse () {
		// On a fresh start the default icons 1000, 2000 and 3000 are InUse with state 1 saved, and
		// no unlock window appears.
		Assert.DoesNotContain ("unlockWindows", Game.New ());
		foreach (int iconNum in new[] { 1000, 2000, 3000 }) {
			Assert.Equal (IconState.InUse, Icon (iconNum).iconstate);
			Assert.Equal (1, PlayerPrefs.GetInt ("state" + iconNum));
		}
	}
}
