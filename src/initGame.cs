using UnityEngine;

public class initGame : MonoBehaviour {

	public GameObject MapEnd;//地图尽头
}
