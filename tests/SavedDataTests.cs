/*
 * Checks that saved game values come back after the example host reloads them, that the Init scene
 * follows the phone's music setting only while it is not yet initialised, and how Init reads the
 * network time, keeps or resets the daily reward count, and shows its dialogs. The last three
 * tests share the Init helper, which sets a fixed clock and saved prefs before loading the scene
 * and running a few frames.
 */
using System;
using UnityEngine;
using Xunit;

public class SavedDataTests
{
	[Fact]
	public void SavedGoldScoreCountersAndChallengeScoresComeBack()
	{
		// RH is kept exactly 1234 above RRH, and that gap is checked again after RRH is set to 555
		// and after DateLogic runs.
		GlobalGameDate.RRH = 77;
		GlobalGameDate.RH = 77 + 1234;
		Play.Steps("set:GlobalGameDate.H=500", "set:GlobalGameDate.I=1", "set:GlobalGameDate.J=2", "set:GlobalGameDate.K=3",
			"set:GlobalGameDate.L=4", "set:GlobalGameDate.Q=5", "set:GlobalGameDate.R=6", "set:GameScoreControler.HardChallengeScore=9",
			"call:GlobalGameDate.Y=x");
		// Zeroes the fields in memory, so the asserts below can only pass if the values come back
		// from the saved data.
		GlobalGameDate.I = GlobalGameDate.J = GlobalGameDate.K = GlobalGameDate.L = GlobalGameDate.Q = GlobalGameDate.R = 0;
		GameScoreControler.HardChallengeScore = 0;
		Play.Steps("set:GlobalGameDate.H=0", "set:GlobalGameDate.RRH=555");
		// H was just set to 0, yet X returns 500, so X does not simply return the H field.
		Assert.Equal(500, GlobalGameDate.X(""));
		Assert.Equal(new int[] { 1, 2, 3, 4, 5, 6, 9 }, new int[] { GlobalGameDate.I, GlobalGameDate.J, GlobalGameDate.K,
			GlobalGameDate.L, GlobalGameDate.Q, GlobalGameDate.R, GameScoreControler.HardChallengeScore });
		Assert.Equal(1234, GlobalGameDate.RH - GlobalGameDate.RRH);
		GlobalGameDate.DateLogic();
		Assert.Equal(1234, GlobalGameDate.RH - GlobalGameDate.RRH);
		GlobalGameDate.Z("");
		Assert.Equal(0, GlobalGameDate.GetH());
		GlobalGameDate.H = 7;
		// After Z clears the data, X gives 0 even though H is now 7.
		Assert.Equal(0, GlobalGameDate.X(""));
	}

	[Fact]
	public void FirstStartFollowsThePhonesMusicSettingOncePerRun()
	{
		InitGlobalGame.IsInit = false;
		AndroidJavaObject.IsMusicOn = false;
		Play.Steps("load:Init", "frames:1");
		// With IsInit false and the phone's music off, both sounds stay off.
		Assert.False(GameMusicAudioContronler.isMusicOn || GameMusicAudioContronler.isEffectOn);
		AndroidJavaObject.IsMusicOn = true;
		// The phone setting is now on, but IsInit was not reset, so the sounds stay off.
		Play.Steps("load:Init", "frames:1");
		Assert.False(GameMusicAudioContronler.isMusicOn || GameMusicAudioContronler.isEffectOn);
		InitGlobalGame.IsInit = false;
		Play.Steps("load:Init", "frames:1");
		Assert.True(GameMusicAudioContronler.isMusicOn && GameMusicAudioContronler.isEffectOn);
	}

	// Starts the Init scene on that day, with 3 rewards taken on the saved day getDay.
	private static void Init(DateTime today, int getDay, params string[] steps)
	{
		TimeServer.setTime = today;
		// Marks the 3 rewards as already taken, so the assert shows whether that count is kept or
		// reset to 0.
		PlayerPrefsX.SetInt(InitNetWork.GetGoldTimes, 3);
		PlayerPrefsX.SetInt(InitNetWork.SaveGetDay, getDay);
		InitNetWork.islinkok = InitNetWork.isShowDaily = InitNetWork.isShowGift = InitNetWork.isMainGiftOk = false;
		InitNetWork.NoNetWork = false;
		GameManager.isGameDialog = false;
		Play.Steps("load:Init");
		Play.Steps(steps);
		Play.Steps("frames:3");
	}

	[Fact]
	public void NetworkTimeIsReadAndTheDailyDialogShowsOnce()
	{
		PlayerPrefsX.SetIntArray(InitNetWork.SaveTime, new int[] { 2026, 12, 17, 8, 0, 0 });
		PlayerPrefsX.SetInt("ShareScore", 7);
		RewardControler.GiftIndex = 1;
		RewardControler.SaveGift();
		RewardControler.GiftIndex = 0;
		Init(new DateTime(2026, 12, 18, 9, 5, 7), 17);
		Assert.Equal(new int[] { 2026, 12, 18, 9, 5, 7 }, InitNetWork.curTime);
		// 9:05:07 is 32400 + 300 + 7 = 32707 seconds into the day.
		Assert.Equal(9 * 3600 + 5 * 60 + 7, InitNetWork.NetWorkTime);
		Assert.Equal(3, InitNetWork.GetTimes);
		Assert.Equal(17, InitNetWork.preTime[2]);
		Assert.Equal(7, GameScoreControler.ShareScore);
		Assert.Equal(1, RewardControler.GiftIndex);
		Assert.False(InitNetWork.NoNetWork);
		Assert.NotNull(GameObject.Find("DailyDialog"));
		Assert.True(GameManager.isGameDialog);
		Assert.Null(GameObject.Find("GiftDialog"));
		RewardControler.GiftIndex = 2;
		// The gift dialog opens only after GiftIndex is 2, isMainGiftOk is reset and one more
		// frame has run.
		Play.Steps("set:InitNetWork.isMainGiftOk=false", "frames:1");
		Assert.NotNull(GameObject.Find("GiftDialog"));
		Assert.True(InitNetWork.isShowGift);
	}

	[Fact]
	public void DailyCountIsKeptOnlyWhenTheSavedDayIsTodayOrTheDayBefore()
	{
		// Each case holds today, the saved day of the month, and the expected count. Only the day
		// is saved, so month ends matter. On 1 March 2026, day 28 is the day before, while on 1
		// March 2028 (a leap year) day 29 is. On 1 January, day 31 counts as the day before.
		object[][] cases =
		{
			new object[] { new DateTime(2026, 12, 18), 18, 3 }, new object[] { new DateTime(2026, 12, 18), 16, 0 },
			new object[] { new DateTime(2026, 3, 1), 28, 3 }, new object[] { new DateTime(2028, 3, 1), 28, 0 },
			new object[] { new DateTime(2028, 3, 1), 29, 3 }, new object[] { new DateTime(2026, 3, 1), 1, 0 },
			new object[] { new DateTime(2026, 5, 1), 30, 3 }, new object[] { new DateTime(2026, 5, 1), 31, 0 },
			new object[] { new DateTime(2026, 8, 1), 31, 3 }, new object[] { new DateTime(2026, 8, 1), 30, 0 },
			new object[] { new DateTime(2026, 1, 1), 31, 3 }, new object[] { new DateTime(2026, 12, 1), 30, 3 }
		};
		foreach (object[] c in cases)
		{
			Init((DateTime)c[0], (int)c[1]);
			Assert.True((int)c[2] == InitNetWork.GetTimes, c[0] + " after day " + c[1]);
		}
	}

	[Fact]
	public void WithoutAnAnswerTheGameGoesOnWithNoNetwork()
	{
		// Points the time request at a local address where no answer is expected, so Init must go
		// on without network time.
		Init(new DateTime(2026, 12, 18), 2, "set:Init.InitNetWork.timeURL=http://127.0.0.1:1/time.asp");
		Assert.True(InitNetWork.NoNetWork);
		Assert.Equal(3, InitNetWork.GetTimes);
		Assert.NotNull(GameObject.Find("DailyDialog"));
	}
}
