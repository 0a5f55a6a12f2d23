using UnityEngine;

public class TinyGiftControler
{
	public static int IsShowTinyGift = 0;
	public static bool IsDianXin = false;

	public static void SaveTinyGift()
	{
		PlayerPrefsX.SetInt("IsShowTinyGift", IsShowTinyGift);
	}
}
