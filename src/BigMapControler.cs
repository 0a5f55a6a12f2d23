/*
 * Drives the stage-select map for the force in GameManager.PlayerSelectForce. Start shows or hides
 * each stage from the static LevelUnLock table and starts the stand animation that matches
 * CurLockLevel. A negative CurLockLevel marks an unlock that has not been played yet. For it,
 * ai_stand unlocks that stage's button and, once the button's press animation ends, switches to
 * the move animation. When the move ends, ai_move reveals the next stage as locked, flips
 * CurLockLevel positive and saves the record. Every frame, Update also refreshes the score label
 * and blocks all buttons while a game dialog is open.
 */
using UnityEngine;
using Spine;
using AnimationState = Spine.AnimationState;
using EventType = Spine.EventType;
using Animation = Spine.Animation;

public class BigMapControler : MonoBehaviour
{
    // anim_stand 站立状态动画列表
    // anim_move 开启关卡动画列表
    // LevelObject 等级建筑列表
    private const int STATE_STAND = 0;
    /// <summary>
    /// Update picks ai_stand or ai_move from the state field, and only setAnimation changes it.
    /// </summary>
    private const int STATE_MOVE = 1;

    public GameObject[] LevelObject;
    public SkeletonAnimation skeletonAnimation;
    public UILabel GoldsShow;
    public UILabel ScoreShow;
    public UIImageButton ShopButton;
    public UISprite ShopButtonBg;

    public string[] anim_stand;
    public string[] anim_move;

    private int state;
    private string curAnimName;
    /// <summary>
    /// Set on the first ai_stand frame of a pending unlock, so the unlock step runs once. It is
    /// cleared when the button's press animation has returned to normal.
    /// </summary>
    private bool playok;

    /// <summary>
    /// Indexed [force, stage]. Start reads 0 as hidden, 1 as shown and locked, and any other value
    /// as shown and unlocked; ai_stand writes 2 and ai_move writes 1. Being static, the table
    /// outlives this component.
    /// </summary>
    public static int[,] LevelUnLock = new int[3, 10];
    public static int[] BigLevelUnLock = new int[3];
    /// <summary>
    /// Per force. A value of 0 or more is the newest revealed stage. A negative value -(k+1) means
    /// stage k still has to play its unlock: for example, -3 unlocks stage 2, then reveals stage 3
    /// and becomes 3.
    /// </summary>
    public static int[] CurLockLevel = new int[3];

    void Start()
    {
        GUIControler.GameSelectLevel = 0;
        ScriptObject.GlobleScriptInit = true;

        ScriptGlobleDate.InitLocalSystemVariates();
        InitLanguage();

        GoldsShow.text = GlobalGameDate.H.ToString();
        for (int i = 0; i < LevelObject.Length; i++)
        {
            UIAnimationLockButton lockButton = LevelObject[i].GetComponentInChildren<UIAnimationLockButton>();
            // The lock button is only used when the stage is shown, so a hidden stage needs none.
            if (LevelUnLock[GameManager.PlayerSelectForce, i] != 0)
            {
                LevelObject[i].SetActiveRecursively(true);
                // Value 1 keeps the button locked; any other non-zero value unlocks it.
                if (LevelUnLock[GameManager.PlayerSelectForce, i] == 1)
                {
                    lockButton.isLock = true;
                }
                else
                {
                    lockButton.isLock = false;
                }
                lockButton.setNormalState();
            }
            else
            {
                LevelObject[i].SetActiveRecursively(false);
            }
        }

        if (CurLockLevel[GameManager.PlayerSelectForce] >= 0)
        {
            // The value reaches 10 only after the tenth stage unlocks with no next stage, so the
            // stand animation is clamped to the last entry.
            if(CurLockLevel[GameManager.PlayerSelectForce] >= 10)
            {
                setAnimation(STATE_STAND, anim_stand[9], true); 
            }
            else
                setAnimation(STATE_STAND, anim_stand[CurLockLevel[GameManager.PlayerSelectForce]], true);  
        }
        else
        {
            // These particular pending values per force set the reward flag before the unlock
            // plays; for example, force 0 with -4, which is the unlock of stage 3.
            if ((GameManager.PlayerSelectForce == 0 && CurLockLevel[GameManager.PlayerSelectForce] == -4)
                || (GameManager.PlayerSelectForce == 0 && CurLockLevel[GameManager.PlayerSelectForce] == -9)
                || (GameManager.PlayerSelectForce == 1 && CurLockLevel[GameManager.PlayerSelectForce] == -2)
                || (GameManager.PlayerSelectForce == 1 && CurLockLevel[GameManager.PlayerSelectForce] == -6)
                || (GameManager.PlayerSelectForce == 1 && CurLockLevel[GameManager.PlayerSelectForce] == -9)
                || (GameManager.PlayerSelectForce == 2 && CurLockLevel[GameManager.PlayerSelectForce] == -1)
                || (GameManager.PlayerSelectForce == 2 && CurLockLevel[GameManager.PlayerSelectForce] == -5)
                || (GameManager.PlayerSelectForce == 2 && CurLockLevel[GameManager.PlayerSelectForce] == -8))
            {
                GameGetReward.GetWardOK = 1;
            }

            // Maps a pending value to the stage being unlocked: -1 gives 0 and -10 gives 9.
            setAnimation(STATE_STAND, anim_stand[-CurLockLevel[GameManager.PlayerSelectForce] - 1], true);
        }
    }

    void InitLanguage()
    {
        ShopButton.normalSprite = "bigmapshop1";
        ShopButton.hoverSprite = "bigmapshop2";
        ShopButton.pressedSprite = "bigmapshop2";
        ShopButton.disabledSprite = "bigmapshop1";
        ShopButtonBg.spriteName = "bigmapshop1";
    }

    void UpdateButton(bool isok)
    {
        // Runs every frame from Update, so buttons follow the dialog flag with no separate hook.
        ButtonMessage[] buttons = this.gameObject.GetComponentsInChildren<ButtonMessage>();
        for (int i = 0; i < buttons.Length; i++)
        {
            buttons[i].SetCanOnClick(isok);
        }
        UIButtonMessage[] uiButtons = this.gameObject.GetComponentsInChildren<UIButtonMessage>();
        for (int i = 0; i < uiButtons.Length; i++)
        {
            uiButtons[i].SetCanOnClick(isok);
        }
    }

    void Update()
    {
        // The score shown is RH minus RRH, recomputed each frame.
        ScoreShow.text = (GlobalGameDate.RH - GlobalGameDate.RRH).ToString();
        UpdateButton(!GameManager.isGameDialog);
        if (GameManager.isGameDialog)
        {
            GoldsShow.gameObject.active = false;
            ScoreShow.gameObject.active = false;
        }
        else
        {
            GoldsShow.gameObject.active = true;
            ScoreShow.gameObject.active = true;
        }

        switch (state)
        {
            case STATE_STAND: ai_stand(); break;
            case STATE_MOVE: ai_move(); break;
        }
    }

    void ai_stand()
    {
        // Acts only while an unlock is pending; with a non-negative value the stand state idles.
        if (CurLockLevel[GameManager.PlayerSelectForce] < 0)
        {
            // A pending value of -3 resolves to stage index 2.
            UIAnimationLockButton lockButton = LevelObject[-CurLockLevel[GameManager.PlayerSelectForce] - 1]
                .GetComponentInChildren<UIAnimationLockButton>();
            if (playok == false)
            {
                // The first frame marks the stage unlocked in the table and starts the button's
                // press animation.
                playok = true;
                LevelUnLock[GameManager.PlayerSelectForce, -CurLockLevel[GameManager.PlayerSelectForce] - 1] = 2;
                lockButton.isLock = false;
                lockButton.setPressState();
            }
            else
            {
                // Waits for the button's press animation to go back to normal before moving on.
                if (lockButton.IsStateNormal() == true)
                {
                    playok = false;

                    // The tenth stage has no next stage to reveal or animation to move to. It
                    // flips the value to 10 and saves instead.
                    if (-CurLockLevel[GameManager.PlayerSelectForce] >= 10)
                    {
                        CurLockLevel[GameManager.PlayerSelectForce] = -CurLockLevel[GameManager.PlayerSelectForce];
                        RecordGameDate.SaveRecord(RecordGameDate.NewGameName);
                    }
                    else
                    {
                        // Starts the move animation for the unlocked stage; ai_move then polls it
                        // for completion.
                        setAnimation(STATE_MOVE, anim_move[-CurLockLevel[GameManager.PlayerSelectForce] - 1], true);
                    }
                }
            }
        }
    }

    void ai_move()
    {
        if (testPlayerOver() == true)
        {
            // -CurLockLevel is one past the unlocked stage: after unlocking stage 2 from -3, stage
            // 3 gets its stand animation and is revealed.
            setAnimation(STATE_STAND, anim_stand[-CurLockLevel[GameManager.PlayerSelectForce]], true);

            LevelObject[-CurLockLevel[GameManager.PlayerSelectForce]].SetActiveRecursively(true);
            UIAnimationLockButton lockButton = LevelObject[-CurLockLevel[GameManager.PlayerSelectForce]]
                .GetComponentInChildren<UIAnimationLockButton>();
            // The newly revealed stage is recorded as shown but locked.
            LevelUnLock[GameManager.PlayerSelectForce, -CurLockLevel[GameManager.PlayerSelectForce]] = 1;

            // CurTaskID is 1-based. Progress counts only while the current task is TaskID7 and its
            // state is 0. The count is capped at that task's ShowTaskCount, at which point the
            // task state becomes 1.
            if (GameTaskControler.CurTaskID > 0 && 
                GameTaskControler.CurTask[GameTaskControler.CurTaskID - 1] == GameTaskControler.TaskID7
                && GameTaskControler.CurTaskState[GameTaskControler.CurTaskID - 1] == 0)
            {
                GameTaskControler.CurTaskCount++;
                if (GameTaskControler.CurTaskCount >= GameTaskControler.ShowTaskCount[GameTaskControler.TaskID7])
                {
                    GameTaskControler.CurTaskCount = GameTaskControler.ShowTaskCount[GameTaskControler.TaskID7];
                    GameTaskControler.CurTaskState[GameTaskControler.CurTaskID - 1] = 1;
                    PlayerPrefsX.SetInt(GameTaskControler.TaskCount, GameTaskControler.CurTaskCount);
                }

                GameTaskControler.SaveTaskCount();
            }

            // The revealed stage's button plays its press animation in the locked state.
            lockButton.isLock = true;
            lockButton.setMove = true;
            lockButton.setPressState();
            // Flipping the value positive ends the pending unlock, so ai_stand goes idle. The next
            // Start shows anim_stand at this index.
            CurLockLevel[GameManager.PlayerSelectForce] = -CurLockLevel[GameManager.PlayerSelectForce];
            RecordGameDate.SaveRecord(RecordGameDate.NewGameName);
        }
    }

    public void setAnimation(int curstate, string animName, bool loop)
    {
        state = curstate;
        curAnimName = animName;
        // Resets the skeleton so that no pose from the previous animation carries into the new one
        // on track 0.
        skeletonAnimation.skeleton.SetToSetupPose();
        skeletonAnimation.state.SetAnimation(0, animName, loop);
    }

    private bool testPlayerOver()
    {
        // The name check keeps a different finished animation on track 0 from ending the move.
        if (skeletonAnimation.state.GetCurrent(0).Animation.Name == curAnimName
         && skeletonAnimation.state.GetCurrent(0).IsComplete())
        {
            return true;
        }
        return false;
    }
}
