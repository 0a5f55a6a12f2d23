/*
 * Drives the shop's pay handler MiPayControler from the Init scene: unpaid, failed and cancelled
 * answers, paid answers by pay code, the record posted to PayServer, and phone bridge calls. Shop
 * resets the flags and H, I, J, K, Q and R, and empties PayServer.Records under the lock the
 * server thread also takes, so each test counts records from zero.
 */
using System;
using System.Collections.Specialized;
using System.IO;
using UnityEngine;
using Xunit;

public class PayTests
{
	private static MiPayControler Shop()
	{
		MiPayControler.IsRegister = false;
		GameGiftControler.IsShowGift = false;
		TinyGiftControler.IsDianXin = false;
		GameFailShop.IsBuyGameFail = 0;
		GlobalGameDate.H = GlobalGameDate.I = GlobalGameDate.J = GlobalGameDate.K = GlobalGameDate.Q = GlobalGameDate.R = 0;
		lock (PayServer.Records)
			PayServer.Records.Clear();
		Play.Steps("load:Init");
		return Play.Get<MiPayControler>("MiPayControler");
	}

	[Fact]
	public void BillingAnswersUnpaidSoTheFlagsClearAndNothingIsGranted()
	{
		Shop();
		Play.Steps("set:MiPayControler.IsRegister=true", "set:TinyGiftControler.IsDianXin=true",
			"set:GameGiftControler.IsShowGift=true", "set:GameFailShop.IsBuyGameFail=1", "send:MiPayControler.MiPay=YOUR_PAY_CODE_2,1,0");
		// An unpaid answer clears all three flags, turns IsBuyGameFail 1 into -1, grants nothing
		// and posts nothing.
		Assert.False(MiPayControler.IsRegister || TinyGiftControler.IsDianXin || GameGiftControler.IsShowGift);
		Assert.Equal(-1, GameFailShop.IsBuyGameFail);
		Assert.Equal(0, GlobalGameDate.H);
		Assert.Empty(PayServer.Records);
		Play.Steps("set:GameFailShop.IsBuyGameFail=2", "send:MiPayControler.FailPayProcess=YOUR_PAY_CODE_2");
		// A failure while IsBuyGameFail is 2 leaves it at 2.
		Assert.Equal(2, GameFailShop.IsBuyGameFail);
		Play.Steps("set:MiPayControler.IsRegister=true", "set:GameGiftControler.IsShowGift=true", "set:GameFailShop.IsBuyGameFail=1",
			"set:TinyGiftControler.IsDianXin=true", "send:MiPayControler.CanclePayProcess=YOUR_PAY_CODE_3");
		Assert.False(MiPayControler.IsRegister || GameGiftControler.IsShowGift);
		// A cancel clears only IsRegister and IsShowGift; the other two keep their values.
		Assert.True(TinyGiftControler.IsDianXin);
		Assert.Equal(1, GameFailShop.IsBuyGameFail);
	}

	// The paid answers below are the billing service's, given by the tests alone.
	[Fact]
	public void PaidAnswerGrantsTheGoodsPostsTheRecordAndSaves()
	{
		MiPayControler shop = Shop();
		AndroidJavaObject.SqlName = "games";
		AndroidJavaObject.TableName = "pays";
		AndroidJavaObject.IMEIID = "356938035643809";
		AndroidJavaObject.cityName = null;
		shop.finishPayProcess(MiPayControler.payCode2);
		Assert.Equal(200, GlobalGameDate.H);
		NameValueCollection record = PayServer.Records[0];
		// A null city is posted as the text null; of the pay fields read, only pay2 is nonzero.
		Assert.Equal(new string[] { "games", "pays", "356938035643809", "null", "0", "2", "0" },
			new string[] { record["SqlName"], record["TableName"], record["IMEI"], record["address"], record["pay1"], record["pay2"], record["pay10"] });
		GameGiftControler.IsShowGift = true;
		RewardControler.GiftIndex = 0;
		shop.finishPayProcess(MiPayControler.payCode6);
		Assert.Equal("30", PayServer.Records[1]["pay6"]);
		Assert.Equal("0", PayServer.Records[1]["pay2"]);
		// H goes from 200 to 3500, and the second record has pay2 back at 0, so it does not carry
		// the earlier purchase.
		Assert.Equal(new int[] { 3500, 2, 4, 2, 4, 4 }, new int[] { GlobalGameDate.H, GlobalGameDate.I, GlobalGameDate.J, GlobalGameDate.K, GlobalGameDate.Q, GlobalGameDate.R });
		RewardControler.ReadGift();
		Assert.Equal(2, RewardControler.GiftIndex);
		Assert.False(GameGiftControler.IsShowGift);
		GlobalGameDate.H = 0;
		Assert.Equal(3500, GlobalGameDate.X(""));
	}

	[Fact]
	public void EachPayCodeSetsItsOwnFlags()
	{
		MiPayControler shop = Shop();
		GameManager.isReload = true;
		GameFailShop.IsBuyGameFail = 1;
		shop.finishPayProcess(MiPayControler.payCode7);
		Assert.False(GameManager.isReload);
		Assert.Equal(2, GameFailShop.IsBuyGameFail);
		Assert.Equal(new int[] { 0, 2, 4, 2, 4, 4 }, new int[] { GlobalGameDate.H, GlobalGameDate.I, GlobalGameDate.J, GlobalGameDate.K, GlobalGameDate.Q, GlobalGameDate.R });
		TinyGiftControler.IsDianXin = true;
		PlayerPrefsX.DeleteKey("IsShowTinyGift");
		shop.finishPayProcess(MiPayControler.payCode9);
		// The first payCode9 purchase adds 300 to H and the second only 100.
		Assert.Equal(300, GlobalGameDate.H);
		Assert.Equal(1, PlayerPrefsX.GetInt("IsShowTinyGift"));
		shop.finishPayProcess(MiPayControler.payCode9);
		Assert.Equal(400, GlobalGameDate.H);
		Assert.Equal(5, GlobalGameDate.Q);
		// Three purchases so far have posted one record.
		Assert.Single(PayServer.Records);
		ScriptGlobleDate.Script_LocalSystemVariates[2] = 0;
		MiPayControler.IsRegister = true;
		shop.finishPayProcess(MiPayControler.payCode1);
		Assert.Equal(4, ScriptGlobleDate.Script_LocalSystemVariates[2]);
		Assert.False(MiPayControler.IsRegister);
		Assert.Equal(1, GlobalGameDate.N);
	}

	[Fact]
	public void PhoneBridgeReachesTheActivityAndReadsThePhonesValues()
	{
		AndroidJavaObject.curRank = "12";
		AndroidJavaObject.Score300 = "300";
		AndroidJavaObject.nextScore = "450";
		AndroidJavaObject.PhoneCode = "13800000000";
		AndroidJavaObject.cityName = null;
		// The phone's values arrive as strings and come back parsed to ints.
		Assert.Equal(12, MiPayControler.GetCurRank());
		Assert.Equal(300, MiPayControler.GetScore300());
		Assert.Equal(450, MiPayControler.GetNextScore());
		Assert.Equal("13800000000", MiPayControler.GetPhoneCode());
		Assert.Equal("null", MiPayControler.GetCityName());
		AndroidJavaObject.cityName = "Shanghai";
		Assert.Equal("Shanghai", MiPayControler.GetCityName());
		TextWriter console = Console.Out;
		StringWriter printed = new StringWriter();
		Console.SetOut(printed);
		try
		{
			MiPayControler.LoginXiaoMi();
			MiPayControler.MMExitGame();
			MiPayControler.ShowShare("won");
			MiPayControler.ScoreUpdate("1200");
		}
		finally
		{
			Console.SetOut(console);
		}
		// Each call prints one line with the method and its argument; \r is dropped so either line
		// ending passes.
		Assert.Equal("activity: LoginMiSdk()\nactivity: exitGame()\nactivity: ShareWX(won)\nactivity: ScoreUpdate(1200)\n", printed.ToString().Replace("\r", ""));
	}
}
