using UnityEngine;

public class GameScoreControler
{
	public static int EasyChallengeScore = 0;
	public static int NormalChallengeScore = 0;
	public static int HardChallengeScore = 0;
	public static int DailyGetScore = 0;
	public static int ShareScore = 0;
}
