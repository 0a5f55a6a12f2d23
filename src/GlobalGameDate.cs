/*
 * Keeps game counters in static fields and moves them to and from PlayerPrefsX under fixed keys.
 * RH is held as a saved value plus the current random offset RRH. X calls U, which runs LoadScore
 * and then LoadCounters, and returns H. Y writes every field back and takes RRH off RH first.
 * DateLogic swaps the offset inside RH for a new one, so RH minus RRH stays the same. Z clears
 * only H and its key.
 */
using UnityEngine;

public class GlobalGameDate 
{
		public static int RH;//开始游戏获取的随机数
		public static int RRH;//本次随机数
		public static int H, I, J, K, L, M, N, Q, R;//缓存变量

        public static int TQ; //上次时间

    public static string A = "AAAA";
	public static string AA = "ASAAAA";
	public static string B = "BBBB";
	public static string C = "CCCC";
	public static string D = "DDDD";
	public static string E = "EEEE";
	public static string F = "FFFF";
	public static string G = "GGGG";
	public static string O = "OOOO";
    public static string P = "PPPP";
    public static string T = "TTTT";

    public static int GetH()
    {
		return H;
    }

	public static void DateLogic()
	{
		// Taking off the old offset before adding the new one keeps RH - RRH fixed. For example,
		// RH 150 with RRH 50 drops to 100, then a new RRH of 30 gives 130, and 130 - 30 is still
		// 100.
		RH-=RRH;
		// The integer overload of Random.Range excludes the upper bound, so the offset runs from 0
		// to 99999.
		RRH = Random.Range(0,100000);
		RH+=RRH;
	}
		
		public static void U(string GameName)
		{
			LoadScore ();
			LoadCounters ();
		}

		private static void LoadCounters()
		{
				if(PlayerPrefsX.HasKey(E)) {
					I = PlayerPrefsX.GetInt(E);
				}else{
					I=0;
				}
			if(PlayerPrefsX.HasKey(B)) {
				J = PlayerPrefsX.GetInt(B);
			}else{
				J=0;
			}
			if(PlayerPrefsX.HasKey(C)) {
				K = PlayerPrefsX.GetInt(C);
			}else{
				K=0;
			}

			if(PlayerPrefsX.HasKey(O)) {
				Q = PlayerPrefsX.GetInt(O);
			}else{
				Q=0;
			}
			if(PlayerPrefsX.HasKey(P)) {
				R = PlayerPrefsX.GetInt(P);
			}else{
				R=0;
			}
				if(PlayerPrefsX.HasKey(D)) {
					L = PlayerPrefsX.GetInt(D);
				}else{
					L=0;
				}

				// The challenge, daily and share scores keep their current values when their key
				// is absent, unlike the counters above, which fall back to 0.
				if(PlayerPrefsX.HasKey("EasyChallengeScore")) {
					GameScoreControler.EasyChallengeScore = PlayerPrefsX.GetInt("EasyChallengeScore");
				}
				if(PlayerPrefsX.HasKey("NormalChallengeScore")) {
					GameScoreControler.NormalChallengeScore = PlayerPrefsX.GetInt("NormalChallengeScore");
				}
				if(PlayerPrefsX.HasKey("HardChallengeScore")) {
					GameScoreControler.HardChallengeScore = PlayerPrefsX.GetInt("HardChallengeScore");
				}
				if(PlayerPrefsX.HasKey("DailyGetScore")) {
					GameScoreControler.DailyGetScore = PlayerPrefsX.GetInt("DailyGetScore");
				}
				if(PlayerPrefsX.HasKey("ShareScore")) {
					GameScoreControler.ShareScore = PlayerPrefsX.GetInt("ShareScore");
				}
		}
		
		private static void LoadScore ()
		{
		if(PlayerPrefsX.HasKey(A)) {
					H = PlayerPrefsX.GetInt(A);
				}else{
					H=0;
				}

		if(PlayerPrefsX.HasKey(AA)) {
			// The stored number is the raw value, so the current RRH is added back to keep RH in
			// the offset form that DateLogic and Y work with.
			RH = PlayerPrefsX.GetInt(AA) + RRH;
		}else{
			RH=RRH;
		}
		}

		public static int X(string GameName)
		{
			U(GameName);
			return GetH();
		}

		public static void Y(string GameName) {
			PlayerPrefsX.SetInt(A,H);
			// Only the raw value is stored, since RRH is removed, so the saved number does not
			// depend on this session's random draw.
			PlayerPrefsX.SetInt(AA,RH-RRH);
			PlayerPrefsX.SetInt (E,I);
			PlayerPrefsX.SetInt (C,K);
		    PlayerPrefsX.SetInt (B,J);
			PlayerPrefsX.SetInt (D,L);
			PlayerPrefsX.SetInt(O,Q);
			PlayerPrefsX.SetInt(P,R);

			PlayerPrefsX.SetInt ( "EasyChallengeScore", GameScoreControler.EasyChallengeScore );
			PlayerPrefsX.SetInt ( "NormalChallengeScore", GameScoreControler.NormalChallengeScore );
			PlayerPrefsX.SetInt ( "HardChallengeScore", GameScoreControler.HardChallengeScore );
			PlayerPrefsX.SetInt ( "ShareScore", GameScoreControler.ShareScore );
			PlayerPrefsX.SetInt ( "DailyGetScore", GameScoreControler.DailyGetScore );
		}
		
		public static void Z (string GameName)
		{
			// Only key A and H are cleared; RH and the other counters stay in memory and in
			// storage.
			PlayerPrefsX.DeleteKey(A);
			
			H=0;
		}
}
