/*
 * Shows a loading screen. Start clears the pause, dialog and script flags, sets the hint text,
 * begins loading the selected level asynchronously and starts the looping normal animation. Update
 * dispatches on state, and the press state goes back to normal once its animation is finished.
 */
using UnityEngine;
using System.Collections;

public class Loading : MonoBehaviour {

		private const int STATE_NORMAL = 0;//正常
		private const int STATE_PRESS = 1; //显示
		private AsyncOperation async = null;
		
		public UILabel LoadingText;
		public SkeletonAnimation skeletonAnimation;
		private int state;
		public string anim_normal="normal";
		public string anim_press="press";
		private string curAnimName;
		void Start () {
		GameManager.isGameDialog = false;
		GameManager.isGamePause = false;
		ScriptGlobleDate.ScriptIsRunning = false;
				LoadingText.text="你可以在主菜单关闭音效和小地图来提升游戏速度。";
				StartCoroutine(LoadingLevel());
setAnimation(STATE_NORMAL,anim_normal,true);
			
}
		
		void Update () {
			switch (state) {
			case STATE_NORMAL:
				ai_normal ();
				break;
			case STATE_PRESS:
				ai_press ();
				break;
			
			}
		}
		
		private void ai_normal ()
		{
			
			
			return;
		}
		
		private void ai_press ()
		{
			if (testPlayerOver ())
			{
			
				 setAnimation(STATE_NORMAL,anim_normal,true);
			}
		}
	
		public void setAnimation (int curstate, string animName, bool loop)
		{
			state=curstate;
			curAnimName=animName;
			skeletonAnimation.skeleton.SetToSetupPose ();
			skeletonAnimation.state.SetAnimation (0, animName, loop);
			
		}
		
		
		private bool testPlayerOver(){
			// An empty track counts as finished, so the press state does not wait on an animation
			// that is not there.
			if(skeletonAnimation.state.GetCurrent(0) == null){
				return true;
			}
			if(skeletonAnimation.state.GetCurrent(0).Animation.Name==curAnimName)
			{
				if ( skeletonAnimation.state.GetCurrent(0).IsComplete())
				{
					
					return true;
				}
			}
			
			return false;
			
		}


		private IEnumerator LoadingLevel ()
		{
			
			// About there: http://docs.unity3d.com/Documentation/Components/LevelLoadingProgress.html
			
			async = Application.LoadLevelAsync("Level"+GUIControler.GameSelectLevel);
			// Yielding the AsyncOperation resumes the coroutine only after the scene has loaded; a
			// GameSelectLevel of 3 loads the scene "Level3".
			yield return async;
			Debug.Log("Loading complete");
			
		}
}
