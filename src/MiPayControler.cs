/*
 * Connects the game to the running Android activity through Unity's JNI wrappers and applies
 * in-game purchases. Almost every static method gets the current activity from UnityPlayer and
 * either calls one of its methods or reads one of its static fields, turning string fields into
 * ints where needed. MiPay starts a purchase, and finishPayProcess, FailPayProcess and
 * CanclePayProcess handle the result by matching the pay code against the nine constants. On
 * success, finishPayProcess puts the price in the shared pay array, reports the buy, and posts the
 * array with device and table details to the server through the PostPHPServer coroutine. It then
 * grants the reward through static game state.
 */
using UnityEngine;
using System.Collections;

public class MiPayControler : MonoBehaviour
{
	public const string PackageName="com.BrideZo.Legions.en";
	public const string payCode1="YOUR_PAY_CODE_1";
	public const string payCode2="YOUR_PAY_CODE_2";
	public const string payCode3="YOUR_PAY_CODE_3";
	public const string payCode4="YOUR_PAY_CODE_4";
	public const string payCode5="YOUR_PAY_CODE_5";
	public const string payCode6="YOUR_PAY_CODE_6";
	public const string payCode7="YOUR_PAY_CODE_7";
	public const string payCode8="YOUR_PAY_CODE_8";
	public const string payCode9="YOUR_PAY_CODE_9";
	
	public string url="http://203.0.113.24/PayLogic.php";
	/// <summary>
	/// Holds the amounts sent as form fields pay1 to pay10. finishPayProcess zeroes it and then
	/// fills at most one slot, so each post carries at most one nonzero price. No case writes slot
	/// 9, so pay10 is always posted as 0.
	/// </summary>
	private float[] pay=new float[10];
	public static bool IsUsePay=true;
	/// <summary>
	/// Holds one price per pay code, indexed by code number minus one. For example, payCode6 copies
	/// payPrece[5], which is 30, into pay[5].
	/// </summary>
	public static float[] payPrece=new float[9]{2f,2f,5f,10f,20f,30f,10f,3f,0.1f};
	
	
	
	
	/// <summary>
	/// Nothing here sets this to true. On a payCode1 success, finishPayProcess clears it and writes
	/// 4 to Script_LocalSystemVariates[2], and the fail and cancel handlers also clear it.
	/// </summary>
	public static bool IsRegister=false;
	public static bool GiftFail=false;

	/// <summary>
	/// Calls the static Java method InitPay on the activity's class. It has nothing to do with the
	/// private C# InitPay below, which only zeroes the pay array.
	/// </summary>
	public static void InitAdunionInsCs()
	{
		// UnityPlayer's static currentActivity is the running activity. Both using blocks release
		// their Java references when they exit, and every bridge method below repeats this
		// pattern.
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("InitPay");

			}

		}
	}
	
	
	/// <summary>
	/// Call invokes an instance method on the activity object, while CallStatic targets a static
	/// method of its class, so the Java side must declare each method to match.
	/// </summary>
	public static void LoginXiaoMi()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.Call("LoginMiSdk");

			}

		}
	}
	
	
	public static void MMExitGame()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.Call("exitGame");
			}
		}
	}
	
	
	public static void MMAboutGame()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.Call("ShowAbout");
			}
		}
	}
	
	
	public static void MMMoreGame()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.Call("MoreGame");
			}
		}
	}
	
	
	/// <summary>
	/// Reads a static boolean field of the activity's class instead of calling a method.
	/// </summary>
	public static bool GetMMMusicOn()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<bool>("IsMusicOn");
			}
			
		}
	}
	
		
	
	public static void RateXiaoMi()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.Call("RateMiSdk");

			}

		}
	}
	
	/// <summary>
	/// The score arrives as text, so the caller does the number formatting.
	/// </summary>
	public static void ShowGameScoreUp(string score)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ShowGameScoreUp",score);

			}

		}
	}
	
	public static void ShowGamePrivileged()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ShowGamePrivileged");

			}

		}
	}
	
	public static void ShowGameInputPhone()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ShowGameInputPhone");

			}

		}
	}
	
	
	public static void ScoreUpdate(string score)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ScoreUpdate",score);

			}

		}
	}
	
	public static void ShowShare(string showtext)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ShareWX",showtext);

			}

		}
	}
	
	
	public static void ShowGameScore()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				
				jo.CallStatic("ShowGameScore");

			}

		}
	}

	public static string GetPhoneCode()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<string>("PhoneCode");
			}
			
		}
	}
	
	public static string GetSqlName()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<string>("SqlName");
			}
			
		}
	}
	
	
	/// <summary>
	/// The Java field holds text, and int.Parse throws if the value is null or not an integer.
	/// Callers therefore need the Java side to have filled the field first, and GetScore1 through
	/// GetNextScore have the same requirement.
	/// </summary>
	public static int GetCurRank()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("curRank"));
			}
			
		}
	}
	
	public static int GetScore1()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("Score1"));
			}
			
		}
	}
	
	public static int GetScore2()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("Score2"));
			}
			
		}
	}
	
	
	public static int GetScore5()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("Score5"));
			}
			
		}
	}
	
	public static int GetScore10()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("Score10"));
			}
			
		}
	}
	
	public static int GetScore300()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("Score300"));
			}
			
		}
	}
	
	
	public static int GetPreScore()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("preScore"));
			}
			
		}
	}
	
	public static int GetNextScore()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return int.Parse(jo.GetStatic<string>("nextScore"));
			}
			
		}
	}
	
	
	public static string GetTableName()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<string>("TableName");
			}
			
		}
	}
	
	
	public static string GetCityName()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				// A null field comes back as the text "null", so the address field in
				// PostPHPServer always gets a string. The field is read twice, once for the test
				// and once for the value.
				return jo.GetStatic<string>("cityName")==null?"null":jo.GetStatic<string>("cityName");
			}
			
		}
	}
	
	
	public static string GetSaveName()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<string>("SaveName");
			}
			
		}
	}
	
	public static string GetIMEIID()
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{

			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				return jo.GetStatic<string>("IMEIID");
			}
			
		}
	}
	
	
	/// <summary>
	/// Unity runs a coroutine synchronously up to its first yield, so the form captures pay exactly
	/// as finishPayProcess left it. For example, after a payCode3 success, pay3 is "5" and the
	/// other nine fields are "0".
	/// </summary>
	IEnumerator PostPHPServer(float[] payphp)
	{
		// Calls the activity's static InitPay before the Java field reads that follow.
		InitAdunionInsCs();
		WWWForm form=new WWWForm();
		form.AddField("SqlName",GetSqlName());
		form.AddField("TableName",GetTableName());
		form.AddField("IMEI",GetIMEIID());
		form.AddField("address",GetCityName());
		
		form.AddField("pay1",payphp[0].ToString());
		form.AddField("pay2",payphp[1].ToString());
		form.AddField("pay3",payphp[2].ToString());
		form.AddField("pay4",payphp[3].ToString());
		form.AddField("pay5",payphp[4].ToString());
		form.AddField("pay6",payphp[5].ToString());
		form.AddField("pay7",payphp[6].ToString());
		form.AddField("pay8",payphp[7].ToString());
		form.AddField("pay9",payphp[8].ToString());
		form.AddField("pay10",payphp[9].ToString());
		
		WWW www=new WWW(url,form);
		
		// The coroutine resumes here once the request has finished.
		yield return www;
		// On failure, only the error is logged and pay keeps its values. On success, the array is
		// zeroed.
		if(www.error!=null)
		{
			Debug.Log(www.error);
		}
		else InitPay();
	}
	
	
	
	/// <summary>
	/// Sends payCode[0], payCode[1] and payCode[2] to the activity, so payCode needs at least three
	/// elements or the indexing throws.
	/// </summary>
	public void MiPay(string[] payCode)
	{
		// When IsUsePay is false, finishPayProcess grants the reward for payCode[0] at once, and
		// the Java call below still runs afterwards.
		if(!IsUsePay)
		{
			finishPayProcess(payCode[0]);
		}
		InitAdunionInsCs();
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				jo.Call("MiPaySdk",payCode[0],payCode[1],payCode[2]);				
			}

		}
		
	}
	
	/// <summary>
	/// Passes the first three payCode entries to the static um_pay method. UMBuy and UMUse below do
	/// the same for um_buy and um_use.
	/// </summary>
	public static void UMPay(string[] payCode)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				jo.CallStatic("um_pay",payCode[0],payCode[1],payCode[2]);
				
			}

		}
		
	}
	
	public static void UMBuy(string[] payCode)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				jo.CallStatic("um_buy",payCode[0],payCode[1],payCode[2]);
				
			}

		}
		
	}
	
	public static void UMUse(string[] payCode)
	{
		using (AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer"))

		{
			using (AndroidJavaObject jo = jc.GetStatic<AndroidJavaObject>("currentActivity"))

			{
				jo.CallStatic("um_use",payCode[0],payCode[1],payCode[2]);
				
			}

		}
		
	}
	
	
	
	/// <summary>
	/// Zeroes all ten slots, so each post reports only the purchase that triggered it.
	/// </summary>
	private void InitPay()
	{
		for(int i=0;i<pay.Length;i++)
		{
			pay[i]=0.0f;
		}
	}
	
	
	
	/// <summary>
	/// First zeroes pay. For the matched code, it writes the price into that code's slot and
	/// reports it through UMBuy as {"payCodeN","1","0"}. It then posts pay and adjusts the statics
	/// named in the case. A code that matches no constant changes nothing beyond the zeroing, but
	/// it still reaches the closing GlobalGameDate.Y call.
	/// </summary>
	public void finishPayProcess(string payCode)
	{
		InitPay();
		
		switch(payCode)
		{
			case payCode1:
			pay[0]=payPrece[0];
			UMBuy(new string[]{"payCode1","1","0"});
			// pay is passed by reference, but its values go into the form before StartCoroutine
			// returns, so a later InitPay cannot change this post.
			StartCoroutine(PostPHPServer(pay));			
			GlobalGameDate.Q +=1;
			GlobalGameDate.R +=1;
			GlobalGameDate.N=1;
			PlayerPrefsX.SetInt(GlobalGameDate.G,GlobalGameDate.N);
		if( IsRegister)
			{
				IsRegister=false;
				ScriptGlobleDate.Script_LocalSystemVariates[2]=4;
			}
			// This log runs whether or not IsRegister was set.
			Debug.Log("Register OK");
			break;
			case payCode2:
			pay[1]=payPrece[1];
			UMBuy(new string[]{"payCode2","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H +=200;
			
			break;
			case payCode3:
			pay[2]=payPrece[2];
			UMBuy(new string[]{"payCode3","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H +=510;
			GlobalGameDate.Q +=1;
			GlobalGameDate.R +=1;
			
			break;
			case payCode4:
			pay[3]=payPrece[3];
			UMBuy(new string[]{"payCode4","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H +=1050;
			
			break;
			case payCode5:
			pay[4]=payPrece[4];
			UMBuy(new string[]{"payCode5","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H +=2150;
			break;
			
			case payCode6:
			pay[5]=payPrece[5];		
			UMBuy(new string[]{"payCode6","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H+=3300;
			GlobalGameDate.I +=2;
			GlobalGameDate.K +=2;
			GlobalGameDate.J +=4;
			GlobalGameDate.Q +=4;
			GlobalGameDate.R +=4;
			// The gift bonus applies only once, because IsShowGift is cleared before GiftIndex is
			// raised by 2 and saved.
			if(GameGiftControler.IsShowGift)
			{
				GameGiftControler.IsShowGift=false;
				RewardControler.GiftIndex+=2;
				RewardControler.SaveGift();
			}
			break;
			case payCode7:
			pay[6]=payPrece[6];
			UMBuy(new string[]{"payCode7","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.I +=2;
			GlobalGameDate.K +=2;
			GlobalGameDate.J +=4;
			
			GlobalGameDate.Q +=4;
			GlobalGameDate.R +=4;
			GameManager.isReload=false;
			// A pending state of 1 becomes 2 here, whereas FailPayProcess turns the same 1 into
			// -1.
			if(GameFailShop.IsBuyGameFail==1)
			{
				GameFailShop.IsBuyGameFail=2;
			}
			break;
			case payCode8:
			pay[7]=payPrece[7];
			UMBuy(new string[]{"payCode8","1","0"});
			StartCoroutine(PostPHPServer(pay));
			GlobalGameDate.H +=200;

			GlobalGameDate.Q +=1;
			GlobalGameDate.R +=1;

			break;
			case payCode9:
			pay[8]=payPrece[8];
			
			// Unlike the other cases, this one starts no server post, so pay[8] is written but
			// never sent.
			UMBuy(new string[]{"payCode9","1","0"});
			TinyGiftControler.IsShowTinyGift=1;
			TinyGiftControler.SaveTinyGift();
			// IsDianXin chooses between the two reward sets and is reset to false afterwards, so
			// it must be set again before each purchase that needs it.
			if(TinyGiftControler.IsDianXin)
			{
				GlobalGameDate.H +=300;
			}
			else 
			{
				GlobalGameDate.H +=100;
				GlobalGameDate.Q +=1;
				GlobalGameDate.R +=1;

			}
			TinyGiftControler.IsDianXin=false;
			break;
		}
		
		// Runs after every case, and also when no case matched.
		GlobalGameDate.Y(string.Empty);
	}
	
	/// <summary>
	/// Clears the pending state a purchase may have set: IsRegister, IsDianXin and IsShowGift are
	/// reset, and a shop state of 1 becomes -1.
	/// </summary>
	public void FailPayProcess(string payCode)
	{
		IsRegister=false;
		TinyGiftControler.IsDianXin=false;
		if(GameGiftControler.IsShowGift)
		{
			GameGiftControler.IsShowGift=false;
		}
		if(GameFailShop.IsBuyGameFail==1)
		{
			GameFailShop.IsBuyGameFail=-1;
		}
		switch(payCode)
		{
			case payCode1:
			break;
			case payCode2:
			break;
			case payCode3:
			break;
			case payCode4:
			break;
			case payCode5:
			break;
		}
	}
	
	/// <summary>
	/// Resets only IsRegister and IsShowGift. Unlike a failure, a cancel leaves IsDianXin and
	/// GameFailShop.IsBuyGameFail unchanged.
	/// </summary>
	public void CanclePayProcess(string payCode)
	{		
		IsRegister=false;
		if(GameGiftControler.IsShowGift)
		{
			GameGiftControler.IsShowGift=false;
		}
		switch(payCode)
		{
			case payCode1:
			break;
			case payCode2:
			break;
			case payCode3:
			break;
			case payCode4:
			break;
			case payCode5:
			break;
		}
	}
}
