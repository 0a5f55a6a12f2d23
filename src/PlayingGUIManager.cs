using UnityEngine;

public class PlayingGUIManager
{
	public static bool IsInTeaching = false;
}
