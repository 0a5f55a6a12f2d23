/*
 * Uses the static IsInit flag so this runs once per run: it reads the music setting from
 * MiPayControler, and sound effects follow that same setting.
 */
using UnityEngine;

public class InitGlobalGame : MonoBehaviour {

	public static bool IsInit = false;
	// Use this for initialization
	void Start () {
		if(!IsInit)
		{
			IsInit = true;
			GameMusicAudioContronler.isMusicOn = MiPayControler.GetMMMusicOn();
			GameMusicAudioContronler.isEffectOn = GameMusicAudioContronler.isMusicOn;
		}
	}
}
