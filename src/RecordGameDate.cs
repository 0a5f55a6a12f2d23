using UnityEngine;
using System.Linq;

public class RecordGameDate
{
	public static string NewGameName = "NewGame";

	/// <summary>
	/// Stores the stages' lock states under keys of the record's name.
	/// </summary>
	public static void SaveRecord(string GameName)
	{
		PlayerPrefsX.SetIntArray(GameName + "LevelUnLock", BigMapControler.LevelUnLock.Cast<int>().ToArray());
		PlayerPrefsX.SetIntArray(GameName + "BigLevelUnLock", BigMapControler.BigLevelUnLock);
		PlayerPrefsX.SetIntArray(GameName + "CurLockLevel", BigMapControler.CurLockLevel);
	}
}
