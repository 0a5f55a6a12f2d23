using UnityEngine;

public class GUIControler : MonoBehaviour {

	public static int GameSelectLevel = 0;//选择的关卡
	public GameObject DailyDialog;//每日奖励
	public GameObject GiftDialog;//礼包

	public void ShowDaily()
	{
		DailyDialog.SetActiveRecursively(true);
		GameManager.isGameDialog = true;
	}

	public void ShowGift()
	{
		GiftDialog.SetActiveRecursively(true);
		GameManager.isGameDialog = true;
	}
}
