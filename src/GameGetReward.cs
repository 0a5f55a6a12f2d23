using UnityEngine;

public class GameGetReward
{
	public static int GetWardOK = 0;
}
