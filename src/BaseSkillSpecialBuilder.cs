/*
 * Runs the reload timer for a player's special magic skill. Init stores the player and data, then
 * lets a subclass load its reload time through GetInfoMagicSkill. The timer runs only after Init
 * and after the start-game request has arrived. Update counts up each frame, sends progress to the
 * UI each time a whole second passes, and marks the skill ready once. ActiveSkillSpecial restarts
 * the timer, and subclasses add the skill's effect.
 */
using UnityEngine;

public class BaseSkillSpecialBuilder : MonoBehaviour
{
    public bool isInit;
    public bool isAbleToActiveSkill;
    public bool isStart;
    protected int idPlayer;
    protected float tempCountTime;
    protected int lastCountSecond;
    protected PlayerController playerController;
    protected int levelCurrentMagicSpell;
    protected DataController dataControllers;
    protected DataMagicSpellTower dataMagicSpell;
    protected float timeReloadSkill = 30;


    /// <summary>
    /// Each enable points the manager's skill-activation and start-game requests at this builder,
    /// assigning the handlers rather than adding to them.
    /// </summary>
    protected void OnEnable()
    {
        EventGamePlayManager.instance.SendRequestActiveSkillBuilder = ActiveSkillSpecial;
        EventGamePlayManager.instance.SendRequestStartGame = StartGame;
    }

    protected void Update()
    {
        if (!isInit || !isStart)
        {
            return;
        }

        CountDownActiveSkill();
    }

    public void Init(PlayerController playerController, DataController data)
    {
        dataControllers = data;
        this.playerController = playerController;
        idPlayer = playerController.idPlayer;
        isInit = true;
        isAbleToActiveSkill = false;
        GetInfoMagicSkill();
    }

    /// <summary>
    /// Đếm thời gian sẵn sàng
    /// </summary>
    protected virtual void CountDownActiveSkill()
    {
        
        // The timer counts only while it is below the reload time and the skill is not ready. For
        // example, going from 2.98 to 3.01 crosses a whole second, so one UI update is sent.
        if(tempCountTime < timeReloadSkill && !isAbleToActiveSkill)
        {
            lastCountSecond = (int)tempCountTime;
            tempCountTime += Time.deltaTime;
            // nếu thay đổi số nguyên  trả về event thì update UI mỗi giây
            if((int)tempCountTime != lastCountSecond)
            {
                EventGamePlayManager.instance.SendUpdateUISkillBuilder(tempCountTime, timeReloadSkill);
            }
        }
        else
        {
            // Readiness is announced once. Later frames return here until ActiveSkillSpecial
            // clears the flag.
            if (isAbleToActiveSkill)
            {
                return;
            }
            isAbleToActiveSkill = true;
            EventGamePlayManager.instance.SendUpdateUISkillBuilder(timeReloadSkill, timeReloadSkill);
            AudioAssistant.Shot(StringHelper.MAGIC_READY);
        }
       
    }

    /// <summary>
    /// Kích hoạt skill
    /// </summary>
    public virtual void ActiveSkillSpecial()
    {
        isAbleToActiveSkill = false;
        tempCountTime = 0;
    }

    protected virtual void GetInfoMagicSkill()
    {
        
    }

    /// <summary>
    /// Bắt đầu game
    /// </summary>
    private void StartGame()
    {
        isStart = true;
    }

    /// <summary>
    /// Cuts the remaining wait to at most timeActive seconds and never lengthens it. For example,
    /// with reload 30, count 10 and timeActive 5, the remaining 20 is more than 5, so the count
    /// jumps to 25.
    /// </summary>
    public void ActivetSkillLateMinute(float timeActive)
    {
        if(timeReloadSkill - tempCountTime > timeActive)
        {
            tempCountTime = timeReloadSkill - timeActive;
        }
    }
}
