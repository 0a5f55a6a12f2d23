using UnityEngine;

public class GameGiftControler
{
	public static bool IsShowGift = false;
}
