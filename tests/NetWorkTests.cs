/*
 * Checks the network setup scene: the map and enemy race pickers, the player's race carousel
 * played as Spine animations, and the loading scene that follows. NetWork sets GlobalGameDate.L,
 * which picks between two animation sets. The loading test wraps the shared Engine.SceneBuilder to
 * capture the scene name and restores it in finally.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class NetWorkTests
{
	private static void NetWork(int bought)
	{
		GlobalGameDate.L = bought;
		GameManager.isGameDialog = false;
		Play.Steps("load:NetWork", "frames:1");
	}

	// Clicks a race button, then gives the transition time to play: "transition>settled".
	private static string Race(string button)
	{
		Play.Steps("click:" + button, "frames:1");
		string transition = Play.Animation("NetWork");
		Play.Steps("frames:11");
		return transition + ">" + Play.Animation("NetWork");
	}

	[Fact]
	public void SetupCyclesMapsAndRacesAndStepsThroughThePlayerRaces()
	{
		GlobalGameDate.H = 80;
		GlobalGameDate.RH = 300;
		GlobalGameDate.RRH = 100;
		NetWork(0);
		// 随机 means random; the starting level is drawn from 31 to 36.
		Assert.Equal("随机", Play.Get<UILabel>("MapLabel").text);
		Assert.Equal("随机", Play.Get<UILabel>("RaceLabel").text);
		Assert.Equal("networkquick1", Play.Get<UISprite>("StartSprite").spriteName);
		Assert.Equal("networkbgmap", Play.Get<UISprite>("MapSprite").spriteName);
		Assert.Equal("networkenemy", Play.Get<UISprite>("RaceSprite").spriteName);
		Assert.Equal("bigmapshop1", Play.Get<UIImageButton>("Shop").normalSprite);
		Assert.Equal("animation-A", Play.Animation("NetWork"));
		Assert.InRange(GUIControler.GameSelectLevel, 31, 36);
		Assert.Equal("80", Play.Get<UILabel>("Golds").text);
		Assert.Equal("200", Play.Get<UILabel>("Score").text);
		string[] races = { "人族", "精灵", "兽族" };
		for (int i = 0; i < 3; i++)
		{
			Play.Steps("click:Race");
			Assert.Equal(races[i], Play.Get<UILabel>("RaceLabel").text);
			// Race cycles 人族, 精灵, 兽族 (human, elf, beast) as enemy forces 0, 1, 2, then goes back
			// to random.
			Assert.Equal(i, GameManager.EnenmySelectForce);
		}
		Play.Steps("click:Race");
		Assert.Equal("随机", Play.Get<UILabel>("RaceLabel").text);
		// The second Right comes while A-B still plays and is ignored: force is 2, as after one
		// step.
		Play.Steps("click:Right", "frames:1", "click:Right", "frames:1");
		Assert.Equal(2, GameManager.PlayerSelectForce);
		Assert.Equal("animation-A-B", Play.Animation("NetWork"));
		Play.Steps("frames:10");
		Assert.Equal("animation-B", Play.Animation("NetWork"));
		// Under a dialog the labels are disabled, and clicks on Map and Left change nothing.
		Play.Steps("set:GameManager.isGameDialog=true", "frames:1", "click:Map", "click:Left", "frames:1");
		Assert.False(Play.Get<UILabel>("MapLabel").enabled);
		Assert.False(Play.Get<UILabel>("Golds").enabled);
		Assert.Equal("随机", Play.Get<UILabel>("MapLabel").text);
		Assert.Equal("animation-B", Play.Animation("NetWork"));
		Play.Steps("set:GameManager.isGameDialog=false", "frames:1", "click:Map");
		Assert.True(Play.Get<UILabel>("MapLabel").enabled);
		// 大型, large, follows random in the map cycle.
		Assert.Equal("大型", Play.Get<UILabel>("MapLabel").text);
	}

	[Fact]
	public void EachMapSizePicksALevelInItsRange()
	{
		NetWork(0);
		string[] maps = { "大型", "中型", "小型", "随机" };
		int[,] ranges = { { 35, 36 }, { 33, 34 }, { 31, 32 }, { 31, 36 } };
		// 20 rounds give a random pick room to leave its range.
		for (int round = 0; round < 20; round++)
			for (int i = 0; i < 4; i++)
			{
				Play.Steps("click:Map");
				Assert.Equal(maps[i], Play.Get<UILabel>("MapLabel").text);
				Assert.InRange(GUIControler.GameSelectLevel, ranges[i, 0], ranges[i, 1]);
			}
	}

	[Fact]
	public void BoughtAndUnboughtRacesPlayTheirOwnSetsAndStopAtBothEnds()
	{
		// L 0 plays the doubled letters for D to F, L 1 the single ones; moving left reuses
		// forward clips named -copy except from F, and a click at either end replays the end clip.
		string[][] expected =
		{
			new string[] { "animation-A-B>animation-B", "animation-B-C>animation-C", "animation-C-DD>animation-DD",
				"animation-DD-EE>animation-EE", "animation-EE-FF>animation-FF", "animation-FF>animation-FF",
				"animation-FF-EE>animation-EE", "animation-DD-EE-copy>animation-DD", "animation-C-DD-copy>animation-C",
				"animation-B-C-copy>animation-B", "animation-A-B-copy>animation-A", "animation-A>animation-A" },
			new string[] { "animation-A-B>animation-B", "animation-B-C>animation-C", "animation-C-D>animation-D",
				"animation-D-E>animation-E", "animation-E-F>animation-F", "animation-F>animation-F",
				"animation-F-E>animation-E", "animation-D-E-copy>animation-D", "animation-C-D-copy>animation-C",
				"animation-B-C-copy>animation-B", "animation-A-B-copy>animation-A", "animation-A>animation-A" }
		};
		// Forces for B to F are 2, 1, 0, 2, 1, and a sixth Right at F keeps 1; PlayerSelectForce2
		// is true from D on.
		int[] forces = { 2, 1, 0, 2, 1, 1 };
		for (int bought = 0; bought < 2; bought++)
		{
			NetWork(bought);
			List<string> played = new List<string>();
			for (int i = 0; i < 6; i++)
			{
				played.Add(Race("Right"));
				Assert.Equal(forces[i], GameManager.PlayerSelectForce);
				Assert.Equal(i >= 2, GameManager.PlayerSelectForce2);
			}
			for (int i = 0; i < 6; i++)
				played.Add(Race("Left"));
			Assert.Equal(0, GameManager.PlayerSelectForce);
			Assert.Equal(expected[bought], played);
		}
	}

	[Fact]
	public void LoadingClearsTheFlagsShowsItsTipAndLoadsTheChosenLevel()
	{
		GameManager.isGamePause = true;
		GameManager.isGameDialog = true;
		ScriptGlobleDate.ScriptIsRunning = true;
		GUIControler.GameSelectLevel = 33;
		string loaded = null;
		Func<string, GameObject[]> scenes = Engine.SceneBuilder;
		// Records each scene name asked for while still building the real scene.
		Engine.SceneBuilder = name => { loaded = name; return scenes(name); };
		try
		{
			Play.Steps("load:Loading", "frames:1");
			Assert.False(GameManager.isGamePause || GameManager.isGameDialog || ScriptGlobleDate.ScriptIsRunning);
			Assert.Equal("你可以在主菜单关闭音效和小地图来提升游戏速度。", Play.Get<UILabel>("Tip").text);
			Assert.Equal("normal", Play.Animation("Loading"));
			// This frame loads Level33: Loading is gone and Castle exists.
			Play.Steps("frames:1");
		}
		finally
		{
			Engine.SceneBuilder = scenes;
		}
		Assert.Equal("Level33", loaded);
		Assert.Null(GameObject.Find("Loading"));
		Assert.NotNull(GameObject.Find("Castle"));
	}
}
