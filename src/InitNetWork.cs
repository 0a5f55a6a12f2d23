/*
 * Loads the saved time, reward counters and scores, then requests a time page and parses its date
 * and time fields into curTime. The parsed day and the saved GetDay decide whether GetTimes is
 * kept or reset to 0. NetWorkTime comes from the hour, minute and second. A failed request sets
 * NoNetWork instead. In both cases islinkok turns true, and Update then shows the daily panel
 * once.
 */
using System.Collections;
using System.Collections.Generic;
using System;
using UnityEngine;

//增加用户体验增加游戏时间，防止作弊，起内购的开光作用
public class InitNetWork : MonoBehaviour {
	public static int[] preTime = new int[6];//记录历史时间
	public static int[] curTime = new int[6];//记录当前时间
	public static int GetTimes=0;//记录领取次数
	public static int GetDay=0;//记录获得天数
	public static string SaveGetDay="SaveGetDay";
	public static string SaveTime="SaveTime";//保存时间
	public static string GetGoldTimes="GetGoldTimes";
	public static bool NoNetWork=false;//本地记录是否有操作
	public static float GameTime=0;//游戏在线时间
	public static float NetWorkTime=0f;//网络时间
    public string timeURL = "http://www.beijing-time.org/time.asp";
	private GUIControler gui;
	public static bool islinkok=false;
	public static bool isShowDaily = false;
	public static bool isShowGift = false;
	public static bool isMainGiftOk = false;
	// Use this for initialization
	IEnumerator Start () {
		gui = GameObject.Find("GameUI").GetComponent<GUIControler>();
		if(PlayerPrefsX.HasKey(SaveTime)) {//获得上一个时间
			   preTime = PlayerPrefsX.GetIntArray(SaveTime);
		  }
		if(PlayerPrefsX.HasKey(GetGoldTimes)) {//获得获得钻石次数
			GetTimes = PlayerPrefsX.GetInt(GetGoldTimes);
		}	
		if(PlayerPrefsX.HasKey(SaveGetDay)) {//获得获得钻石天数
			GetDay = PlayerPrefsX.GetInt(SaveGetDay);
		}
		if(PlayerPrefsX.HasKey("DailyGetScore")) {
			GameScoreControler.DailyGetScore = PlayerPrefsX.GetInt("DailyGetScore");
		}
		if(PlayerPrefsX.HasKey("ShareScore")) {
			GameScoreControler.ShareScore = PlayerPrefsX.GetInt("ShareScore");
		}
		if(PlayerPrefsX.HasKey("EasyChallengeScore")) {
			GameScoreControler.EasyChallengeScore = PlayerPrefsX.GetInt("EasyChallengeScore");
		}
		if(PlayerPrefsX.HasKey("NormalChallengeScore")) {
			GameScoreControler.NormalChallengeScore = PlayerPrefsX.GetInt("NormalChallengeScore");
		}
		if(PlayerPrefsX.HasKey("HardChallengeScore")) {
			GameScoreControler.HardChallengeScore = PlayerPrefsX.GetInt("HardChallengeScore");
		}
		RewardControler.ReadGift();
		WWW www = new WWW(timeURL);
		yield return www;
		if (www.error != null){
			NoNetWork=true;//无网络使用本次时间
			Debug.Log(www.error);
		}else{
		   SplitString(www);
			// On day 1 of a month, InitDataLogic makes the check. On other days GetTimes is kept
			// only if GetDay is the same day or the day before: GetDay 14 keeps it on day 15,
			// while GetDay 12 resets it.
			if(curTime[2]==1)
			{
				InitDataLogic();
			} else {
				if (GetDay+1==curTime[2] || GetDay==curTime[2])
				{
				}
				else
				{
					GetTimes=0;
				}
			}
		   // Seconds since midnight; for example, 13:05:20 gives 13*3600 + 5*60 + 20 = 47120.
		   NetWorkTime=curTime[3]*3600+curTime[4]*60+curTime[5];
		}
		// This is set after success and after failure, so Update waits only for the request to
		// finish.
		islinkok=true;
	}
	/// <summary>
	/// Splits the response on ';' and each piece on '='. When a part matches a field name, isAdd is
	/// set, and the part that follows is parsed into that slot. The names include a leading CRLF,
	/// so they match only right after a line break. int.Parse throws if a value is not a plain
	/// integer.
	/// </summary>
	public void SplitString(WWW www)
	{
		bool isAdd=false;
		string key=null;
		string[] pairs = www.text.Split(new char[] { ';' });
		for (int i = 0; i < pairs.Length; i++)
		{
			string[] parts = pairs[i].Split(new char[] { '=' });
			foreach (string part in parts)
			{
				if (isAdd)
				{
					switch (key)
					{
						case "\r\nnyear":
							curTime[0]=int.Parse(part);
							break;
						case "\r\nnmonth":
							curTime[1]=int.Parse(part);
							break;
						case "\r\nnday":
							curTime[2]=int.Parse(part);
							break;
						case "\r\nnhrs":
							curTime[3]=int.Parse(part);
							break;
						case "\r\nnmin":
							curTime[4]=int.Parse(part);
							break;
						case "\r\nnsec":
							curTime[5]=int.Parse(part);
							break;
					 }
					// Cleared after one value, so only the part right after a field name is read.
					isAdd = false;
				}
				switch (part)
				{
					case "\r\nnyear":
					case "\r\nnmonth":
					case "\r\nnday":
					case "\r\nnhrs":
					case "\r\nnmin":
					case "\r\nnsec":
						isAdd = true;
						break;
				}
				key=part;
			}
		}
	}

	void Update(){
		GameTime+=Time.deltaTime;
		if(islinkok && !isShowDaily)
		{
			isShowDaily = true;
			isMainGiftOk = true;
			gui.ShowDaily();
		} else if(!isShowGift && !isMainGiftOk && islinkok && RewardControler.GiftIndex == 2)
		{
			isShowGift = true;
			gui.ShowGift();
		}
	}
	
	
	//初始化数据
	private void InitDataLogic()
	{
		// curTime[1] picks the day count that GetDay must equal for GetTimes to survive. For
		// example, month 5 falls through to the last branch and keeps GetTimes only if GetDay is
		// 30.
		if(curTime[1]==3) {//阳历2月
			// A year divisible by 4 in curTime[0] tests 29 instead of 28.
			if(((curTime[0]%4)!=0 && GetDay==28 )||((curTime[0]%4)==0 && GetDay==29))
				{
				}
				else
				{
					GetTimes=0;
				}

		}else if(curTime[1]==2||curTime[1]==4||curTime[1]==6||curTime[1]==8||curTime[1]==9||curTime[1]==11||curTime[1]==1)
			{
				if(GetDay==31)
				{
				}
				else
				{
					GetTimes=0;
				}

			}else{
				if(GetDay==30)
				{
				}
				else
				{
					GetTimes=0;
				}
			}
	}
}
