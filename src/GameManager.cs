using UnityEngine;

public class GameManager
{
	public static int PlayerSelectForce = 0;//玩家种族
	public static int EnenmySelectForce = 0;//敌方种族
	public static bool PlayerSelectForce2 = false;
	public static bool EnenmySelectForce2 = false;
	public static bool isGameDialog = false;//对话框打开
	public static bool isGamePause = false;
	public static bool isReload = false;
}
