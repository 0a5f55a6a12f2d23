/*
 * Moves this object along x as the main camera moves away from the OnTonch StartPosition, scaled
 * down by MoveSpeed; y and z stay unchanged.
 */
using UnityEngine;

public class MapMove : MonoBehaviour {

    OnTonch InitTonch;
    Vector3 NowPosition = new Vector3(0f,0f,0f), StartPosition;
    float offsetWidth, offsetHeight;
    public float MoveSpeed=20f;
	// Use this for initialization
	void Start () {
        InitTonch = Camera.mainCamera.GetComponent<OnTonch>();
        StartPosition = this.gameObject.transform.position;
	}

    /// <summary>
    /// LateUpdate runs after every Update in the frame, so the camera position read here already
    /// includes this frame's movement.
    /// </summary>
    void LateUpdate()
    {
		// For example, a camera 100 units right of that start with MoveSpeed 20 places the object
		// 5 units right of its own start.
		NowPosition.x = StartPosition.x + (Camera.mainCamera.gameObject.transform.position.x - InitTonch.StartPosition.x) / MoveSpeed;
        NowPosition.y = this.gameObject.transform.position.y;
        NowPosition.z = this.gameObject.transform.position.z;
        this.gameObject.transform.position = NowPosition;
    }
    	
}
