/*
 * Drives the game through the Game helper, which reloads the scene with given PlayerPrefs, feeds
 * it text commands and returns the captured console output followed by the screen text. Tests read
 * that text and the live objects to check the start screen and chosen skins, falling and steering,
 * the ground leap and tree pooling, chained pass scoring, the chain timeout, and the pool handing
 * a tree out once. Each test begins with Game.New, and tests do not run in parallel because they
 * share static instances such as Player.instance and GameController.instance.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class FlightTests {

	[Fact]
	public void StartShowsBestScoreGrowsTheForestAndWearsTheChosenSkins () {
		// The preferences are written before the scene loads, so the best score and the three skin
		// numbers are what the start screen and objects read.
		string screen = Game.New (("score", 120), ("playerMaterialNumber", 2), ("treeSpriteNumber", 1), ("theGroundMaterialNumber", 3));
		Assert.Contains ("maxfractionText: best:120", screen);
		List<Tree> trees = Game.Trees ();
		// Trees above y -22.5 form a group of ten, each at least 0.8 off the centre line; the
		// remaining trees must number 20 to 40.
		List<Tree> second = trees.FindAll (t => t.transform.position.y > -22.5f);
		Assert.Equal (10, second.Count);
		Assert.All (second, t => Assert.True (System.Math.Abs (t.transform.position.x) >= 0.8f));
		Assert.InRange (trees.Count - 10, 20, 40);
		Assert.All (trees, t => Assert.Equal ("Tree/1", t.GetComponent<SpriteRenderer> ().sprite.name));
		Assert.Equal ("TheGround/3", TheGround.instancearray [2].GetComponent<SpriteRenderer> ().material.name);
		Assert.Equal ("Player/2", Player.instance.GetComponent<SpriteRenderer> ().material.name);
	}

	[Fact]
	public void FlightFallsSteersLeapsTheGroundAndReusesTrees () {
		Game.New ();
		// Fifty frames after StartGame the screen line shows the player still at x 0, at y -5.
		Assert.Contains ("state GAMEPLAY | player (0.00, -5.00)", Game.Type ("StartGame", "run 50"));
		Game.Type ("touch 1080", "run 10");
		// After the touch and ten frames the player must be right of x 1.
		Assert.True (Player.instance.transform.position.x > 1);

		// 20 below the first ground: it leaps 44.73 down and regrows; trees 14 above go to the pool.
		Player.instance.transform.position = new Vector3 (0, -30);
		Game.Type ("release", "run 2");
		Assert.Equal (-44.73f, TheGround.instancearray [0].transform.position.y, 3);
		Assert.Contains (Game.Trees (), t => t.transform.position.y < -37);
		List<Tree> pooled = Game.Trees ().FindAll (t => !t.gameObject.activeSelf);
		Assert.NotEmpty (pooled);
		Assert.All (pooled, t => Assert.True (t.transform.position.y - Player.instance.transform.position.y >= 14));

		// Dropping the player below -45 for one frame must bring at least one pooled tree back,
		// active and below -50, so pooled trees are reused.
		Player.instance.transform.position = new Vector3 (0, -45);
		Game.Type ("run 1");
		Assert.Contains (pooled, t => t.gameObject.activeSelf && t.transform.position.y < -50);
	}

	[Fact]
	public void PassingTreesScoresAChainWithFeedback () {
		Game.New ();
		// PlantThree clears the way, starts the round and plants trees 3, 4 and 5 below the player
		// at x +1, -1 and +1, returning the nearest.
		Tree first = Game.PlantThree ();
		string screen = Game.Type ("run 40");
		Assert.Contains ("sound: Audio/trigger", screen);
		// One pass scores 2; after all three passes the score reads 12, and both the pass count
		// and the best chain are 3.
		Assert.Contains ("fractionText: 2", screen);
		Assert.Contains ("plusText: +2", screen);
		// The passed tree must have grown past 1.05 times 0.5 on x, and its Ani child must be
		// shown.
		Assert.True (first.transform.localScale.x > 0.5f * 1.05f);
		Assert.True (first.Ani.gameObject.activeSelf);

		screen = Game.Type ("run 50");
		Assert.Contains ("vibrate\nsound: Audio/up", screen);
		Assert.Contains ("fractionText: 12", screen);
		Assert.Equal (3, GameController.instance.throughtree);
		Assert.Equal (3, GameController.instance.maxcontinuousTree);
	}

	[Fact]
	public void TheChainEndsAfterThreeSecondsWithoutAPass () {
		Game.New ();
		Game.ClearForest ();
		Game.Type ("StartGame");
		// One tree 3 below at x +1 starts a chain of value 2 within forty frames.
		Game.Plant (1f, 3);
		Game.Type ("run 40");
		Assert.Equal (2, GameController.instance.multiPlus);
		// The chain value still holds after 140 more frames and drops to 0 within the next 15,
		// which brackets the timeout.
		Game.Type ("run 140");
		Assert.Equal (2, GameController.instance.multiPlus);
		Game.Type ("run 15");
		Assert.Equal (0, GameController.instance.multiPlus);
	}

	[Fact]
	public void ThePoolGivesATreeOutOnce () {
		Game.New ();
		Game.ClearForest ();
		Tree tree = Game.Plant (1f, 3);
		// The same tree goes into the pool twice, yet draining the pool must hand it out one time,
		// and every tree handed out comes back active.
		MemoryPool.instance.InMemoryPool (tree);
		MemoryPool.instance.InMemoryPool (tree);
		Assert.False (tree.gameObject.activeSelf);
		Tree got;
		int handed = 0;
		while (MemoryPool.instance.OutMemoryPool (out got)) {
			Assert.True (got.gameObject.activeSelf);
			handed += got == tree ? 1 : 0;
		}
		Assert.Equal (1, handed);
	}
}
