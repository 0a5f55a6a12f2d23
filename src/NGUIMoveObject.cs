/*
 * Slides the object at a constant MoveSpeed between MoveFrom and MoveTo after setMove starts it,
 * and stops it with a test on the y position.
 */
using UnityEngine;

public class NGUIMoveObject : MonoBehaviour {
	
	public float MoveSpeed=200f;
	public bool MoveIsOver=true;
	public Vector3 MoveFrom;
	public Vector3 MoveTo;
	public int MoveType=0;//0,from MoveFrom to MoveTo ;1,MoveTo MoveFrom
	private Vector3 velocity;
	
	// Use this for initialization
	void Start () {
	
		MoveIsOver=true;
	}
	
	// Update is called once per frame
	void Update () {
		
		if(!MoveIsOver)
		{
			// The direction is normalized, so the object moves MoveSpeed units per second along
			// its local axes. The stop test comes after the step, so the object can overshoot by
			// up to one frame's travel.
			transform.Translate(velocity/velocity.magnitude*MoveSpeed*Time.deltaTime);
			if(MoveType==0)
			{
				
		// Only y is tested. With MoveFrom.y at 0 and MoveTo.y at 300, type 0 stops once y passes
		// 299, and type 1 moves down until y falls below -1.
		if((transform.localPosition.y-MoveTo.y)>-1)
		{
			MoveIsOver=true;
		}
			}
			else
			{
				
				if((transform.localPosition.y-MoveFrom.y)<-1)
			{
				MoveIsOver=true;
			}
			}
		}
	}
	
	public void setMove(int MoveTypeId)
	{
		MoveType=MoveTypeId;
		if(MoveType==0)
		{
			MoveIsOver=false;
			
			transform.localPosition=MoveFrom;
			getSpeed(MoveTo,MoveFrom);
		}
		else{		
			transform.localPosition=MoveTo;
			MoveIsOver=false;
			getSpeed(MoveFrom,MoveTo);
			
			
		}
		
		
	}
	
	private void getSpeed(Vector3 point2,Vector3 point1)
	{
		velocity=point2-point1;
	}
		
}
