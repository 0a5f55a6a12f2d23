/*
 * Checks the big map scene: how each stage shows, the opening of a pending stage, the open-a-stage
 * quest, the reward flag and the saved lock level. Map empties the whole LevelUnLock table before
 * writing one force's row. A negative CurLockLevel marks the stage waiting to open: -4 presses
 * Stage3 and settles at 4.
 */
using System;
using UnityEngine;
using Xunit;

public class MapTests
{
	private static void Map(int force, int[] unlock, int curLock)
	{
		GameManager.PlayerSelectForce = force;
		GameManager.isGameDialog = false;
		GameGetReward.GetWardOK = 0;
		Array.Clear(BigMapControler.LevelUnLock, 0, BigMapControler.LevelUnLock.Length);
		for (int i = 0; i < unlock.Length; i++)
			BigMapControler.LevelUnLock[force, i] = unlock[i];
		BigMapControler.CurLockLevel[force] = curLock;
		Play.Steps("load:BigMap", "frames:1");
	}

	// Makes quest taskID the current, open open-a-stage quest with a target of 3.
	private static void OpenStageQuest(int taskID, int count)
	{
		GameTaskControler.CurTaskID = taskID;
		// Quest arrays are indexed from 0, so quest 1 sits at index 0.
		GameTaskControler.CurTask[taskID - 1] = GameTaskControler.TaskID7;
		GameTaskControler.CurTaskState[taskID - 1] = 0;
		GameTaskControler.CurTaskCount = count;
		GameTaskControler.ShowTaskCount[GameTaskControler.TaskID7] = 3;
	}

	[Fact]
	public void MapShowsEachStageHiddenLockedOrOpenAndHidesItsLabelsUnderADialog()
	{
		GlobalGameDate.H = 321;
		GlobalGameDate.RH = 1500;
		GlobalGameDate.RRH = 1000;
		// LevelUnLock 2 shows a stage open, 1 shows it locked and 0 leaves it out; BigMap stands
		// at the CurLockLevel, 2.
		Map(1, new int[] { 2, 2, 1 }, 2);
		Assert.Equal("normal", Play.Animation("Stage0"));
		Assert.Equal("normal", Play.Animation("Stage1"));
		Assert.Equal("locknormal", Play.Animation("Stage2"));
		for (int i = 3; i < 10; i++)
			Assert.Null(GameObject.Find("Stage" + i));
		Assert.Equal("stand2", Play.Animation("BigMap"));
		Assert.Equal("321", Play.Get<UILabel>("Golds").text);
		// RH 1500 and RRH 1000 show as 500, their difference.
		Assert.Equal("500", Play.Get<UILabel>("Score").text);
		Assert.Equal("bigmapshop1", Play.Get<UISprite>("ShopBg").spriteName);
		Assert.Equal("bigmapshop2", Play.Get<UIImageButton>("Shop").pressedSprite);
		Play.Steps("set:GameManager.isGameDialog=true", "frames:1");
		Assert.Null(GameObject.Find("Golds"));
		Assert.Null(GameObject.Find("Score"));
		Play.Steps("set:GameManager.isGameDialog=false", "frames:1");
		Assert.NotNull(GameObject.Find("Golds"));
		Assert.NotNull(GameObject.Find("Score"));
	}

	[Fact]
	public void PendingStageOpensThenTheMapMovesAndTheNextStageAppearsLocked()
	{
		OpenStageQuest(1, 0);
		Map(0, new int[] { 2, 2, 2, 1 }, -4);
		// Force 0 with -4 is one of the rewarded pairs.
		Assert.Equal(1, GameGetReward.GetWardOK);
		Assert.Equal("press", Play.Animation("Stage3"));
		Assert.Equal(2, BigMapControler.LevelUnLock[0, 3]);
		Play.Steps("frames:15");
		// At frame 16 the map is still moving and Stage4 is absent; by frame 26 it stands at 4.
		Assert.Equal("move3", Play.Animation("BigMap"));
		Assert.Null(GameObject.Find("Stage4"));
		Play.Steps("frames:10");
		Assert.Equal("stand4", Play.Animation("BigMap"));
		Assert.Equal("appear", Play.Animation("Stage4"));
		Assert.Equal(1, BigMapControler.LevelUnLock[0, 4]);
		// One of the quest's 3, so it stays open.
		Assert.Equal(1, GameTaskControler.CurTaskCount);
		Assert.Equal(0, GameTaskControler.CurTaskState[0]);
		Assert.Equal(4, BigMapControler.CurLockLevel[0]);
		// The saved array has one entry per force, under the game's name plus CurLockLevel.
		Assert.Equal(4, PlayerPrefsX.GetIntArray(RecordGameDate.NewGameName + "CurLockLevel")[0]);
		Play.Steps("frames:12");
		Assert.Equal("locknormal", Play.Animation("Stage4"));
	}

	[Fact]
	public void QuestCountStopsAtItsTargetAndTheQuestIsDone()
	{
		OpenStageQuest(2, 3);
		// Deleting the saved count makes the 3 read below come from this run.
		PlayerPrefsX.DeleteKey(GameTaskControler.TaskCount);
		Map(0, new int[] { 2, 1 }, -2);
		Play.Steps("frames:30");
		Assert.Equal(2, BigMapControler.CurLockLevel[0]);
		// Already at its target, the count stays 3 and quest 2, at index 1, is done.
		Assert.Equal(3, GameTaskControler.CurTaskCount);
		Assert.Equal(1, GameTaskControler.CurTaskState[1]);
		Assert.Equal(3, PlayerPrefsX.GetInt(GameTaskControler.TaskCount));
	}

	[Fact]
	public void RewardFlagRisesOnlyForTheListedForceAndStagePairs()
	{
		int[,] rewarded = { { 0, -4 }, { 0, -9 }, { 1, -2 }, { 1, -6 }, { 1, -9 }, { 2, -1 }, { 2, -5 }, { 2, -8 } };
		for (int i = 0; i < rewarded.GetLength(0); i++)
		{
			Map(rewarded[i, 0], new int[0], rewarded[i, 1]);
			Assert.Equal(1, GameGetReward.GetWardOK);
		}
		// Each pair here reuses a rewarded stage under another force.
		int[,] others = { { 0, -2 }, { 1, -4 }, { 2, -9 } };
		for (int i = 0; i < others.GetLength(0); i++)
		{
			Map(others[i, 0], new int[0], others[i, 1]);
			Assert.Equal(0, GameGetReward.GetWardOK);
		}
	}

	[Fact]
	public void LastStageOpensWithNoMoveAndSettles()
	{
		Map(2, new int[] { 2, 2, 2, 2, 2, 2, 2, 2, 2, 1 }, -10);
		// Stage index 9 is the last, so the map stays at stand9 instead of moving.
		Assert.Equal("press", Play.Animation("Stage9"));
		Play.Steps("frames:15");
		Assert.Equal(10, BigMapControler.CurLockLevel[2]);
		Assert.Equal(2, BigMapControler.LevelUnLock[2, 9]);
		Assert.Equal("stand9", Play.Animation("BigMap"));
		Assert.Equal(10, PlayerPrefsX.GetIntArray(RecordGameDate.NewGameName + "CurLockLevel")[2]);
	}
}
