using UnityEngine;

/// <summary>
/// Keeps the camera's position at start, and moves the camera along x while the map is dragged.
/// </summary>
public class OnTonch : MonoBehaviour {

	public Vector3 StartPosition;
	private bool isDrag = false;
	private float lastX;

	void Start () {
		StartPosition = this.transform.position;
	}

	void Update () {
		if (Input.GetMouseButton(0))
		{
			if (isDrag)
			{
				this.transform.Translate(new Vector3(lastX - Input.mousePosition.x, 0f, 0f));
			}
			isDrag = true;
			lastX = Input.mousePosition.x;
		}
		else isDrag = false;
	}
}
