/*
 * Regenerates a castle's gold, MP and HP on a fixed interval while its EnemyAI on the same object
 * is alive. Regeneration is faster when gamespeed is higher. In level 4, the gold gain grows with
 * the time since the castle started. Human castles also gain MP from their strongest passive
 * skill. Everything stops while the game is paused, a script runs or teaching is active.
 */
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;
using EventType = Spine.EventType;
using Animation = Spine.Animation;

public class CastleAI : MonoBehaviour {
	
	public int playerGolds;
	public int playerGoldsRestore = 10;
	public int playerMp;
	public int playerMpRestore = 5;
	public float RestoreTime = 1.0f;
	
	public int playerHPRestore = 10;
	
	public SkeletonAnimation ElvesCastle;
	public SkeletonAnimation OrcsCastle;
	
	public int RaceID = 0;
	
	//人族被动技能变量;
	public bool CastleHumanSkill1 = false;
	public bool CastleHumanSkill2 = false;
	public bool CastleHumanSkill3 = false;
	//精灵族被动技能变量
	public bool CastleElvesSkill1 = false;
	public bool CastleElvesSkill2 = false;
	//兽人族被动技能变量
	public bool CastleOrcsSkill1 = false;
	public bool CastleOrcsSkill2 = false;
	
	/// <summary>
	/// Shared by the human skills; only one branch advances it each frame.
	/// </summary>
	private float SkilltimeControl = 0.0f;
	private float SkillTime = 10.0f;
	
	private float timeControl;
	/// <summary>
	/// Counts from Start and is never reset; only the level 4 branch reads it.
	/// </summary>
	private float timeFour;
	
	
	/// <summary>
	/// Supplies curHp for the alive check and AddHP for healing.
	/// </summary>
	private EnemyAI castleAI;

	// Use this for initialization
	void Start () {
		timeControl = 0.0f;
		castleAI = this.gameObject.GetComponent<EnemyAI>();
	
	}
	
	// Update is called once per frame
	void Update () {
		// Returning early also freezes both timers and the passive skill timer.
		if (GameManager.isGamePause || ScriptGlobleDate.ScriptIsRunning || PlayingGUIManager.IsInTeaching)
			return;
		
		timeControl += Time.deltaTime;
		timeFour += Time.deltaTime;
		
		if(GUIControler.GameSelectLevel == 4)
		{
			if(timeFour <= 40.0f)
			{
        		// The interval shrinks with gamespeed: RestoreTime 1.0 at gamespeed 2 restores
        		// every 0.5 s. The timer resets to 0, so any leftover time is dropped.
        		if(timeControl >= RestoreTime/EnemyAI.gamespeed && castleAI.curHp > 0)
        		{
            		playerGolds += playerGoldsRestore;
            		playerMp += playerMpRestore;
            		castleAI.AddHP(playerHPRestore);
            		timeControl = 0.0f;
        		}
				
			}else if (timeFour <= 90.0f) {
				if(timeControl >= RestoreTime/EnemyAI.gamespeed && castleAI.curHp > 0)
        		{
					playerGolds += playerGoldsRestore + 2;
            		playerMp += playerMpRestore;
            		castleAI.AddHP(playerHPRestore);
            		timeControl = 0.0f;
        		}
			}else {
				if(timeControl >= RestoreTime/EnemyAI.gamespeed && castleAI.curHp > 0)
        		{
					playerGolds += playerGoldsRestore + 3;
            		playerMp += playerMpRestore;
            		castleAI.AddHP(playerHPRestore);
            		timeControl = 0.0f;
        		}
			}
			
		}else {
			if(timeControl >= RestoreTime/EnemyAI.gamespeed && castleAI.curHp > 0)
        		{
            		playerGolds += playerGoldsRestore;
            		playerMp += playerMpRestore;
            		castleAI.AddHP(playerHPRestore);
            		timeControl = 0.0f;
        		}
		}
		
		
		PassiveSkillControl();
	}
	
	//技能被动Buff作用
	private void PassiveSkillControl(){
		// Only the highest human skill applies because of the else-if chain. The 10 s SkillTime is
		// not scaled by gamespeed. Races 1 and 2 have no passive effect here.
		switch(RaceID)
		{
			//人族
			case 0:{
				if(CastleHumanSkill3)
				{
					SkilltimeControl += Time.deltaTime;
					if(SkilltimeControl >= SkillTime)
					{
						SkilltimeControl = 0.0f;
						playerMp += 30;
					}
				}
				else if(CastleHumanSkill2)
				{
					SkilltimeControl += Time.deltaTime;
					if(SkilltimeControl >= SkillTime)
					{
						SkilltimeControl = 0.0f;
						playerMp += 20;
					}
				}
				else if(CastleHumanSkill1)
				{
					SkilltimeControl += Time.deltaTime;
					if(SkilltimeControl >= SkillTime)
					{
						SkilltimeControl = 0.0f;
						playerMp += 10;
					}
				}
				break;
			}
				
			//精灵族
			case 1:{
				break;
			}
				
			//兽人族
			case 2:{
				break;
			}
			
		}
		
	}
}
