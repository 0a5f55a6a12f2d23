using UnityEngine;

public class EnemyAI : MonoBehaviour {

	public static float gamespeed = 1.0f;//游戏速度

	public int froceID = 0;
	public int curHp = 100;
	public int maxHp = 100;
	public float MoveSpeed = 30.0f;
	private int pathDirection = 0;

	void Update () {
		if (GameManager.isGamePause)
			return;
		this.transform.Translate(Vector3.right*pathDirection*Time.deltaTime*MoveSpeed*gamespeed);
	}

	public void AddHP(int hp)
	{
		curHp += hp;
		if (curHp > maxHp)
		{
			curHp = maxHp;
		}
	}

	// The sign of direction gives the way along x.
	void UpDataPath(int direction)
	{
		pathDirection = System.Math.Sign(direction);
	}
}
