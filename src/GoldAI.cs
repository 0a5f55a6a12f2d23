/*
 * Runs a Spine skeleton animation with an empty and a full state, which setempty and setfull
 * select while also setting goldisfull. Update does nothing while the game is paused, a script is
 * running or teaching is shown. Otherwise it dispatches on state.
 */
using UnityEngine;

public class GoldAI : MonoBehaviour
{
	public int froceID=0;
public const int STATE_EMPTY = 0;
public const int STATE_FULL = 1;
private SkeletonAnimation skeletonAnimation;
public int GoldID=0;
private int state;
public string anim_empty="empty";
public string anim_full="gold";
private string curAnimName;
	public bool goldisfull=false;
	public int PeasantNum=0;

	public GameObject mapShow;
	private float timecontrol=0;
	public GameObject uimap;

void Start()
{
		uimap=Instantiate(mapShow) as GameObject;
skeletonAnimation = this.gameObject.GetComponent<SkeletonAnimation>();
setAnimation(STATE_EMPTY,anim_empty,true);
		goldisfull=false;
		PeasantNum=0;

}

void Update ()
{
		if (GameManager.isGamePause || ScriptGlobleDate.ScriptIsRunning || PlayingGUIManager.IsInTeaching)
			return;
	switch (state) {
	case STATE_EMPTY:
		ai_empty ();
		break;
	case STATE_FULL:
		ai_full ();
		break;

}
}


	private void ai_empty ()
	{
	          return;
	}

	private void ai_full ()
	{
		timecontrol+=Time.deltaTime;
		// The timer keeps growing until the last animation set on track 0 has completed and more
		// than 10 seconds have passed, and then it resets to 0.
		if (testPlayerOver () && timecontrol>10f)
		{
			timecontrol=0f;

			return;
		}
	}

	public void setempty ()
	{
		goldisfull=false;
		setAnimation (STATE_EMPTY,anim_empty,true);
	}

	public void setfull ()
	{
		goldisfull=true;
		setAnimation (STATE_FULL,anim_full,true);
	}


	public void setAnimation (int curstate, string animName, bool loop)
	{
		state=curstate;
		curAnimName=animName;
	// Resetting to the setup pose before replacing the track 0 animation clears bone state left by
	// the previous animation.
	skeletonAnimation.skeleton.SetToSetupPose ();
	skeletonAnimation.state.SetAnimation (0, animName, loop);

	}


	private bool testPlayerOver(){
	// GetCurrent(0) is read without a null check, so this depends on track 0 holding an entry,
	// which setAnimation in Start provides.
	if(skeletonAnimation.state.GetCurrent(0).Animation.Name==curAnimName)
	{
		if ( skeletonAnimation.state.GetCurrent(0).IsComplete())
		{
			return true;
		}
	}

	return false;

}
		


}
