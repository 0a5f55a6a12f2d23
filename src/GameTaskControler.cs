using UnityEngine;

public class GameTaskControler
{
	public const int TaskID7 = 7;//开启关卡任务
	public const string TaskCount = "TaskCount";

	public static int CurTaskID = 0;//当前任务, 从1开始, 0为无
	public static int[] CurTask = new int[3];
	public static int[] CurTaskState = new int[3];//0未完成, 1完成
	public static int CurTaskCount = 0;
	public static int[] ShowTaskCount = new int[8]{0,10,10,10,10,10,10,3};//每种任务的目标

	public static void SaveTaskCount()
	{
		PlayerPrefsX.SetInt(TaskCount, CurTaskCount);
		PlayerPrefsX.SetIntArray("CurTaskState", CurTaskState);
	}
}
