using UnityEngine;

public class GameFailShop
{
	public static int IsBuyGameFail = 0;
}
