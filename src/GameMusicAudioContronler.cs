using UnityEngine;

public class GameMusicAudioContronler
{
	public static bool isMusicOn = true;
	public static bool isEffectOn = true;
}
