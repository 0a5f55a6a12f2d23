/*
 * Checks battle scenes frame by frame: castle income and the flags that stop it, the gold mine,
 * the drifting cloud, camera drag, unit orders and the sliding panel. Battle resets the static
 * flags and game speed before each load, since statics outlive scenes.
 */
using UnityEngine;
using Xunit;

public class BattleTests
{
	private static void Battle(int level)
	{
		GameManager.isGamePause = false;
		ScriptGlobleDate.ScriptIsRunning = false;
		PlayingGUIManager.IsInTeaching = false;
		EnemyAI.gamespeed = 1f;
		GUIControler.GameSelectLevel = level;
		Play.Steps("load:Level" + level);
	}

	private static float X(string objectName)
	{
		return GameObject.Find(objectName).transform.position.x;
	}

	[Fact]
	public void CastleRestoresGoldManaAndHpEachTickFasterWithGameSpeed()
	{
		Battle(1);
		Play.Steps("frames:10");
		CastleAI castle = Play.Get<CastleAI>("Castle");
		// 10 frames at speed 1 give 10 gold, 5 mana and 60 hp; 10 more at speed 2 add 20 gold,
		// giving 30.
		Assert.Equal(new int[] { 10, 5, 60 }, new int[] { castle.playerGolds, castle.playerMp, Play.Get<EnemyAI>("Castle").curHp });
		Play.Steps("set:EnemyAI.gamespeed=2", "frames:10");
		Assert.Equal(30, castle.playerGolds);
		Play.Steps("frames:60");
		Assert.Equal(100, Play.Get<EnemyAI>("Castle").curHp);
	}

	[Fact]
	public void CastleRestoresNothingWhilePausedInAScriptInTeachingOrDestroyed()
	{
		string[] flags = { "GameManager.isGamePause", "ScriptGlobleDate.ScriptIsRunning", "PlayingGUIManager.IsInTeaching" };
		foreach (string flag in flags)
		{
			// A fresh battle per flag, so only that one flag is set.
			Battle(1);
			Play.Steps("set:" + flag + "=true", "frames:20");
			Assert.Equal(0, Play.Get<CastleAI>("Castle").playerMp);
		}
		Battle(1);
		// A castle at 0 hp earns no gold either.
		Play.Steps("set:Castle.EnemyAI.curHp=0", "frames:20");
		Assert.Equal(0, Play.Get<CastleAI>("Castle").playerGolds);
	}

	[Fact]
	public void StageFourGivesMoreGoldATickAfter40AndAfter90Seconds()
	{
		Battle(4);
		CastleAI castle = Play.Get<CastleAI>("Castle");
		int[] perTick = { 10, 12, 13 };
		for (int i = 0; i < 3; i++)
		{
			// Waits 300, 400, then 500 frames, so the three 30-frame windows start at frames 300,
			// 730 and 1260.
			Play.Steps("frames:" + (i == 0 ? 300 : 300 + 100 * i));
			int golds = castle.playerGolds;
			int mana = castle.playerMp;
			Play.Steps("frames:30");
			// Mana rises 5 a tick, so mana gained divided by 5 counts the window's ticks; gold
			// gained must be that count times 10, then 12, then 13.
			Assert.Equal(perTick[i] * (castle.playerMp - mana) / 5, castle.playerGolds - golds);
		}
	}

	[Fact]
	public void HumanCastleBestOwnedSkillAddsManaEveryTenSeconds()
	{
		string[][] skills = { new string[] { "CastleHumanSkill1", "CastleHumanSkill2" }, new string[] { "CastleHumanSkill3", "CastleHumanSkill1" }, new string[] { "CastleHumanSkill1" } };
		int[] extra = { 20, 30, 10 };
		for (int i = 0; i < 3; i++)
		{
			Battle(1);
			foreach (string skill in skills[i])
				Play.Steps("set:Castle.CastleAI." + skill + "=true");
			Play.Steps("frames:105");
			// Ten ticks give 50 mana; the extra is the best owned skill's alone, so skills 3 and 1
			// give 30, not 40.
			Assert.Equal(10 * 5 + extra[i], Play.Get<CastleAI>("Castle").playerMp);
		}
		Battle(1);
		// With RaceID 1, skill 3 adds nothing.
		Play.Steps("set:Castle.CastleAI.RaceID=1", "set:Castle.CastleAI.CastleHumanSkill3=true", "frames:105");
		Assert.Equal(50, Play.Get<CastleAI>("Castle").playerMp);
	}

	[Fact]
	public void GoldMineStartsEmptyWithItsMarkerAndSwitchesFullAndEmpty()
	{
		Battle(1);
		Play.Steps("frames:1");
		GoldAI mine = Play.Get<GoldAI>("GoldMine");
		Assert.Equal("empty", Play.Animation("GoldMine"));
		Assert.False(mine.goldisfull);
		Assert.NotSame(mine.mapShow, mine.uimap);
		Assert.Same(mine.uimap, GameObject.Find("GoldMineMark"));
		Play.Steps("send:GoldMine.setfull", "frames:1");
		Assert.Equal("gold", Play.Animation("GoldMine"));
		Assert.True(mine.goldisfull);
		Play.Steps("send:GoldMine.setempty", "frames:1");
		Assert.Equal("empty", Play.Animation("GoldMine"));
		Assert.False(mine.goldisfull);
	}

	[Fact]
	public void CloudDriftsWithGameSpeedAndWrapsPastTheMapEnd()
	{
		Battle(1);
		Play.Steps("frames:1");
		CloudControler cloud = Play.Get<CloudControler>("Cloud");
		Assert.InRange(cloud.MoveSpeed, 10f, 80f);
		// Each frame moves the cloud MoveSpeed * 0.1 times the game speed: 0.1 first, then 0.1 +
		// 0.2 = 0.3.
		Assert.Equal(cloud.MoveSpeed * 0.1f, X("Cloud"), 3);
		Play.Steps("set:EnemyAI.gamespeed=2", "frames:1");
		Assert.Equal(cloud.MoveSpeed * 0.3f, X("Cloud"), 3);
		Assert.Equal(2f, Play.Get<SkeletonAnimation>("Cloud").timeScale);
		// Beyond the map end, one frame puts the cloud at -100 plus one speed-2 step and keeps its
		// y.
		GameObject.Find("Cloud").transform.position = new Vector3(2101f, 5f, 0f);
		Play.Steps("frames:1");
		Assert.Equal(-100f + cloud.MoveSpeed * 0.2f, X("Cloud"), 3);
		Assert.Equal(5f, GameObject.Find("Cloud").transform.position.y);
	}

	[Fact]
	public void DraggingMovesTheCameraAndTheBackgroundFollowsAtItsSpeed()
	{
		Battle(1);
		Play.Steps("frames:1", "drag:300", "frames:1");
		Assert.Equal(-300f, X("Main Camera"));
		// The background moves a twentieth as far as the camera.
		Assert.Equal(-15f, X("Background"));
	}

	[Fact]
	public void PlayButtonSendsOnlyForceZeroUnitsOutAndBack()
	{
		Battle(1);
		Play.Steps("frames:1", "click:Play", "frames:11");
		Assert.Equal(1, ContronPath.contronMove);
		Assert.Equal(30f, X("Unit0"), 3);
		Assert.Equal(0f, X("Unit1"));
		Play.Steps("click:Play", "frames:6");
		Assert.Equal(0, ContronPath.contronMove);
		// Ten steps of 3 gave 30; after the second click comes one more step out, then five back:
		// 30 + 3 - 15 = 18.
		Assert.Equal(30f + 3f - 5 * 3f, X("Unit0"), 3);
	}

	[Fact]
	public void PanelSlidesInAndBackAndStops()
	{
		Battle(1);
		Play.Steps("frames:1", "send:Panel.setMove=0", "frames:20");
		NGUIMoveObject panel = Play.Get<NGUIMoveObject>("Panel");
		Assert.True(panel.MoveIsOver);
		Assert.Equal(0f, panel.transform.position.y, 3);
		Play.Steps("send:Panel.setMove=1", "frames:20");
		Assert.True(panel.MoveIsOver);
		// Going back, the panel stops between y -321 and -300 within 20 frames.
		Assert.InRange(panel.transform.position.y, -321f, -300f);
	}
}
