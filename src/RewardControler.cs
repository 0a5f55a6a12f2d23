using UnityEngine;

public class RewardControler
{
	public static int GiftIndex = 0;

	public static void ReadGift()
	{
		if(PlayerPrefsX.HasKey("GiftIndex")) {
			GiftIndex = PlayerPrefsX.GetInt("GiftIndex");
		}else{
			GiftIndex = 0;
		}
	}

	public static void SaveGift()
	{
		PlayerPrefsX.SetInt("GiftIndex", GiftIndex);
	}
}
