/*
 * Moves a cloud right at a random speed of 10 to 80, scaled by gamespeed. Past the map's end plus
 * 100 it jumps back to x = -100 with a new speed, so clouds cycle across the map.
 */
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;
using EventType = Spine.EventType;
using Animation = Spine.Animation;

public class CloudControler : MonoBehaviour {
	private SkeletonAnimation skeletonAnimation;
	private initGame init;
	
	public float MoveSpeed = 30.0f;
	
	// Use this for initialization
	void Start () {
		MoveSpeed = Random.Range(10f,80f);
		// The main camera's initGame supplies MapEnd for the wrap check.
		init = Camera.mainCamera.GetComponent<initGame>();
		skeletonAnimation = this.gameObject.GetComponent<SkeletonAnimation>();
	}
	
	// Update is called once per frame
	void Update () {
		skeletonAnimation.timeScale = EnemyAI.gamespeed;
		if (this.transform.position.x > init.MapEnd.transform.position.x + 100)
		{
			MoveSpeed = Random.Range(10f,80f);
			this.transform.position = CTools.getVector3(-100,this.transform.position.y,this.transform.position.z);
		}
		// gamespeed scales both the drift speed and, above, the animation speed.
		this.transform.Translate(Vector3.right*Time.deltaTime*MoveSpeed*EnemyAI.gamespeed);
	}
	
	
}
