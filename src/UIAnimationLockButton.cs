using UnityEngine;

/// <summary>
/// A stage button of the world map: its normal animation loops, locked or open; a press plays the
/// appear animation (when setMove is set) or the press one, then the button goes back to normal.
/// </summary>
public class UIAnimationLockButton : MonoBehaviour {

	private const int STATE_NORMAL = 0;
	private const int STATE_PRESS = 1;

	public SkeletonAnimation skeletonAnimation;
	public bool isLock = false;
	public bool setMove = false;
	public string anim_normal = "normal";
	public string anim_press = "press";
	public string anim_lock_normal = "locknormal";
	public string anim_lock_press = "lockpress";
	public string anim_appear = "appear";
	private int state;
	private string curAnimName;

	void Update () {
		if (state == STATE_PRESS && testPlayerOver())
		{
			setNormalState();
		}
	}

	public void setNormalState()
	{
		setAnimation(STATE_NORMAL, isLock ? anim_lock_normal : anim_normal, true);
	}

	public void setPressState()
	{
		if (setMove)
		{
			setMove = false;
			setAnimation(STATE_PRESS, anim_appear, false);
		}
		else setAnimation(STATE_PRESS, isLock ? anim_lock_press : anim_press, false);
	}

	public bool IsStateNormal()
	{
		return state == STATE_NORMAL;
	}

	public void setAnimation(int curstate, string animName, bool loop)
	{
		state = curstate;
		curAnimName = animName;
		skeletonAnimation.skeleton.SetToSetupPose();
		skeletonAnimation.state.SetAnimation(0, animName, loop);
	}

	private bool testPlayerOver()
	{
		return skeletonAnimation.state.GetCurrent(0).Animation.Name == curAnimName
			&& skeletonAnimation.state.GetCurrent(0).IsComplete();
	}
}
