// Stand-in for the NGUI widgets that the game uses (UILabel, UISprite, UIImageButton,
// UIButtonMessage): their public values only, no rendering.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public string text = "";
}

public class UISprite : MonoBehaviour
{
	public string spriteName = "";
}

public class UIImageButton : MonoBehaviour
{
	public string normalSprite;
	public string hoverSprite;
	public string pressedSprite;
	public string disabledSprite;
}

public class UIButtonMessage : MonoBehaviour
{
	public GameObject target;
	public string functionName;
	private bool canOnClick = true;

	public void SetCanOnClick(bool isCan)
	{
		canOnClick = isCan;
	}

	// Sends functionName to target only while clicks are allowed.
	void OnClick()
	{
		if (canOnClick && target != null)
			target.SendMessage(functionName, gameObject);
	}
}
