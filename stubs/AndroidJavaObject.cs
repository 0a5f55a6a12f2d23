// Stand-in for the phone's activity behind Unity's AndroidJavaClass and AndroidJavaObject. The
// device, billing, sign-in, share and leaderboard services are not rebuilt: each call is printed,
// GetStatic reads the device value of that name from the public static fields below (the host may
// set them), and billing always answers unpaid.
using System;

namespace UnityEngine
{
	public class AndroidJavaObject : IDisposable
	{
		public static bool IsMusicOn = true;
		public static string PhoneCode = "";
		public static string SqlName = "";
		public static string TableName = "";
		public static string SaveName = "";
		public static string IMEIID = "";
		public static string cityName = null;
		public static string curRank = "0";
		public static string Score1 = "0";
		public static string Score2 = "0";
		public static string Score5 = "0";
		public static string Score10 = "0";
		public static string Score300 = "0";
		public static string preScore = "0";
		public static string nextScore = "0";

		public void Call(string methodName, params object[] args)
		{
			Console.WriteLine("activity: " + methodName + "(" + string.Join(", ", args) + ")");
			// The billing service answers unpaid, as the Java side's UnitySendMessage would.
			if (methodName == "MiPaySdk")
			{
				GameObject receiver = GameObject.Find("MiPayControler");
				if (receiver != null)
					receiver.SendMessage("FailPayProcess", args[0]);
			}
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Call(methodName, args);
		}

		public T GetStatic<T>(string fieldName)
		{
			if (fieldName == "currentActivity")
				return (T)(object)new AndroidJavaObject();
			return (T)typeof(AndroidJavaObject).GetField(fieldName).GetValue(null);
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className)
		{
		}
	}
}
