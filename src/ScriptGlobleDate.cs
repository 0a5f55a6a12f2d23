using UnityEngine;

public class ScriptGlobleDate
{
	public static bool ScriptIsRunning = false;
	public static int[] Script_LocalSystemVariates = new int[20];

	public static void InitLocalSystemVariates()
	{
		for (int i = 0; i < Script_LocalSystemVariates.Length; i++)
		{
			Script_LocalSystemVariates[i] = 0;
		}
	}
}
