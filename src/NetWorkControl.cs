/*
 * Drives a match setup screen. The map and race buttons cycle their labels and pick random level
 * and enemy values in GameManager and GUIControler. Left and right step a player choice from 0 to
 * 5, which a Spine skeleton displays. Each step plays a transition animation in STATE_PRESS, and
 * Update polls until it finishes before looping the new choice's idle animation in STATE_NORMAL.
 * Every frame also refreshes the gold and score labels and disables the buttons while a game
 * dialog is open.
 */
using UnityEngine;

public class NetWorkControl : MonoBehaviour {
	
	private const int STATE_NORMAL=0;
	private const int STATE_PRESS=1;
	
	public SkeletonAnimation skeletonAnimation;
	
	
	public UISprite MapSprite;
	public UISprite RaceSprite;
	public UISprite StartSprite;
	public UILabel MapLabel;
	public UILabel RaceLabel;
	public UILabel GoldsShow;
	public UILabel ScoreShow;
	
	public UIImageButton ShopButton;
	public UISprite ShopButtonBg;
	
	private int MapSelectIndex=0;
	private int RaceSelectIndex=0;
	private int PlayRaceSelectIndex=0;
	private int state;
	private string curAnimName;
		
	/// <summary>
	/// Idle loops, indexed by PlayRaceSelectIndex from 0 to 5. The _buy arrays replace these when
	/// isbuy is true.
	/// </summary>
	private string[] anim_normal=new string[6]{"animation-A","animation-B","animation-C"
		,"animation-DD","animation-EE","animation-FF"
		};

	
	
	private string[] anim_normal_buy=new string[6]{"animation-A","animation-B","animation-C"
		,"animation-D","animation-E","animation-F"
		};
	
	
	/// <summary>
	/// The transition from choice i to i+1 is stored at index i. That is why OnclickRight reads
	/// [index-1] after incrementing and OnclickLeft reads [index] after decrementing.
	/// </summary>
	private string[] anim_press_right=new string[5]{"animation-A-B"
		,"animation-B-C"
		,"animation-C-DD"
		,"animation-DD-EE"
		,"animation-EE-FF"
		};
	
	private string[] anim_press_left=new string[5]{"animation-A-B-copy"
		,"animation-B-C-copy"
		,"animation-C-DD-copy"
		,"animation-DD-EE-copy"
		,"animation-FF-EE"
		};
	private string[] anim_press_right_buy=new string[5]{"animation-A-B"
		,"animation-B-C"
		,"animation-C-D"
		,"animation-D-E"
		,"animation-E-F"
		};
	private string[] anim_press_left_buy=new string[5]{"animation-A-B-copy"
		,"animation-B-C-copy"
		,"animation-C-D-copy"
		,"animation-D-E-copy"
		,"animation-F-E"
		};
	
	
	
	/// <summary>
	/// Start sets this to false only when GlobalGameDate.L is 0, and it selects the _buy animation
	/// arrays.
	/// </summary>
	private bool isbuy=true;
	
	private string[] MapName_en=new string[4]{"Random","Large","Middle","Small"};
	private string[] RaceName_en=new string[4]{"Random","Human","Elf","Orc"};
	
	private string[] MapName=new string[4]{"随机","大型","中型","小型"};
	private string[] RaceName=new string[4]{"随机","人族","精灵","兽族"};
	// Use this for initialization
	
	
	void Start () {
		GameManager.EnenmySelectForce=Random.Range(0,3);
		// Random.Range with int arguments excludes the upper bound, so the level falls between 31
		// and 36 and the enemy force between 0 and 2.
		GUIControler.GameSelectLevel=Random.Range(31,37);
		GameManager.PlayerSelectForce2=false;
		if(GlobalGameDate.L==0)
		{
			isbuy=false;
		}
		else isbuy=true;
		
		int n=Random.Range(0,100);
		// n ranges from 0 to 99, so 51 of the 100 possible values set EnenmySelectForce2 to true.
		if(n<=50)
		{
			GameManager.EnenmySelectForce2=true;
		}
		else GameManager.EnenmySelectForce2=false;
		
		InitSkin();
		InitLanguage();
		
		
		setAnimation(STATE_NORMAL,anim_normal[0],true);
		
	}
	
	void InitLanguage()
	{
		StartSprite.spriteName="networkquick1";
		MapSprite.spriteName="networkbgmap";
		RaceSprite.spriteName="networkenemy";
		ShopButton.normalSprite="bigmapshop1";
		ShopButton.hoverSprite="bigmapshop2";
		ShopButton.pressedSprite="bigmapshop2";
		ShopButton.disabledSprite="bigmapshop1";
		ShopButtonBg.spriteName="bigmapshop1";

		
		MapLabel.text=MapName[0];
		RaceLabel.text=RaceName[0];
	}
	
	
	void InitSkin()
	{
		// If the data has no skin1, the skeleton keeps its default skin.
		if(skeletonAnimation.skeleton.data.FindSkin("skin1")!=null)
		{
			skeletonAnimation.skeleton.SetSkin("skin1");
		}
	}
	
	
	void UpdateButton(bool isok)
	{
		ButtonMessage[] buttons=this.gameObject.GetComponentsInChildren<ButtonMessage>();
		for(int i=0;i<buttons.Length;i++)
		{
			buttons[i].SetCanOnClick(isok);
		}
		
		UIButtonMessage[] uiButtons=this.gameObject.GetComponentsInChildren<UIButtonMessage>();
		for(int i=0;i<uiButtons.Length;i++)
		{
			uiButtons[i].SetCanOnClick(isok);
		}
	}
	
	// Update is called once per frame
	void Update () {
		GoldsShow.text=GlobalGameDate.GetH().ToString();
		ScoreShow.text=(GlobalGameDate.RH-GlobalGameDate.RRH).ToString();
		// Collects every child button again each frame and blocks their clicks while
		// GameManager.isGameDialog is true.
		UpdateButton(!GameManager.isGameDialog);
		if(GameManager.isGameDialog)
		{
			GoldsShow.enabled=false;
			ScoreShow.enabled=false;
			MapLabel.enabled=false;
			RaceLabel.enabled=false;
		}
		else
		{
			GoldsShow.enabled=true;
			ScoreShow.enabled=true;
			MapLabel.enabled=true;
			RaceLabel.enabled=true;
		}
		switch(state)
		{
			case STATE_NORMAL:
			ai_normal();
			break;
			case STATE_PRESS:
			ai_press();
			break;
			
		}
	}
	
	private void OnclickMapButton()
	{
		
		MapSelectIndex++;
		if(MapSelectIndex>=MapName.Length)
		{
			MapSelectIndex=0;
		}
		MapLabel.text=MapName[MapSelectIndex];
		
		if(MapSelectIndex==0)
		{
			GUIControler.GameSelectLevel=Random.Range(31,37);
		}
		else
		{
			// Each map size covers a band of two levels: 1 gives 35 or 36, 2 gives 33 or 34, and 3
			// gives 31 or 32.
			switch(MapSelectIndex)
			{
				case 1:
				GUIControler.GameSelectLevel=Random.Range(35,37);
				break;
				case 2:
				GUIControler.GameSelectLevel=Random.Range(33,35);
				break;
				case 3:
				GUIControler.GameSelectLevel=Random.Range(31,33);
				break;
			}
		}
		
	}
	
	private void OnclickRaceButton()
	{
		RaceSelectIndex++;
		if(RaceSelectIndex>=RaceName.Length)
		{
			RaceSelectIndex=0;
		}
		RaceLabel.text=RaceName[RaceSelectIndex];
		if(RaceSelectIndex==0)
		{
			GameManager.EnenmySelectForce=Random.Range(0,3);
		}
		else
		{
			// Race indices 1 to 3 map to forces 0 to 2.
			GameManager.EnenmySelectForce=RaceSelectIndex-1;
		}
		
		int n=Random.Range(0,100);
		if(n<=50)
		{
			GameManager.EnenmySelectForce2=true;
		}
		else GameManager.EnenmySelectForce2=false;
	}
	
	private void OnclickLeft()
	{
		
		// Input is ignored until the running transition has finished.
		if(state==STATE_NORMAL)
		{
			if(PlayRaceSelectIndex>0)
			{
				PlayRaceSelectIndex--;
				// Takes the choice mod 3 and swaps 1 with 2, while choices 3 to 5 set
				// PlayerSelectForce2. For example, choice 4 gives 4%3=1, which is swapped to 2,
				// with PlayerSelectForce2 true.
				GameManager.PlayerSelectForce=PlayRaceSelectIndex%3;
				if(GameManager.PlayerSelectForce==1)GameManager.PlayerSelectForce=2;
				else if(GameManager.PlayerSelectForce==2)GameManager.PlayerSelectForce=1;
				if(PlayRaceSelectIndex/3==1)
				{
					GameManager.PlayerSelectForce2=true;
				}
				else GameManager.PlayerSelectForce2=false;
				if(isbuy)
				{
					
					setAnimation(STATE_PRESS,anim_press_left_buy[PlayRaceSelectIndex],true);
					
				}
				else setAnimation(STATE_PRESS,anim_press_left[PlayRaceSelectIndex],true);
					
			}
		}
	}
	
	private void OnclickRight()
	{
		if(state==STATE_NORMAL)
		{
			// Caps the choice at 5, the last idle animation, just as OnclickLeft stops at 0.
			if(PlayRaceSelectIndex<5)
			{
				PlayRaceSelectIndex++;
				GameManager.PlayerSelectForce=PlayRaceSelectIndex%3;
				if(GameManager.PlayerSelectForce==1)GameManager.PlayerSelectForce=2;
				else if(GameManager.PlayerSelectForce==2)GameManager.PlayerSelectForce=1;
				if(PlayRaceSelectIndex/3==1)
				{
					GameManager.PlayerSelectForce2=true;
				}
				else GameManager.PlayerSelectForce2=false;
				if(isbuy)
				{
					
					setAnimation(STATE_PRESS,anim_press_right_buy[PlayRaceSelectIndex-1],true);
					
				}
				else setAnimation(STATE_PRESS,anim_press_right[PlayRaceSelectIndex-1],true);
				
					
			}
		}
	}
	
	private void ai_normal()
	{
	}
	
	/// <summary>
	/// When the transition finishes, loops the new choice's idle animation and returns to
	/// STATE_NORMAL, which re-enables left and right.
	/// </summary>
	private void ai_press()
	{
				if(testPlayerOver())
				{
					if(isbuy)
					{
						
						setAnimation(STATE_NORMAL,anim_normal_buy[PlayRaceSelectIndex],true);
						
					}
					else setAnimation(STATE_NORMAL,anim_normal[PlayRaceSelectIndex],true);
					
				}
					
	}
	
	public void setAnimation(int curstate,string animName,bool loop)
	{
		state=curstate;
		curAnimName=animName;
		// Resetting to the setup pose first means bones the new animation does not key won't keep
		// the previous animation's pose.
		skeletonAnimation.skeleton.SetToSetupPose();
		skeletonAnimation.state.SetAnimation(0,animName,loop);
		
				
		
	}
	
	bool testPlayerOver()
    {

        // Counts as finished when track 0 is empty, or when it is playing curAnimName and the
        // entry reports complete. Press animations are set to loop, so this check relies on the
        // completion flag rather than on the track ending.
        if (skeletonAnimation.state.GetCurrent(0) == null)
            return true;
        if (skeletonAnimation.state.GetCurrent(0).Animation.Name == curAnimName && skeletonAnimation.state.GetCurrent(0).IsComplete())
        {
			return true;
        }
		return false;
	}
	
	
}
