/*
 * Carries out what happens to a character when it is acted on: death, win or lose poses,
 * knockback, stun, damage reduction and strength aura bonuses. Each action changes the linked
 * BaseCharacterController's parameters, animation or transform. Timed effects run as coroutines on
 * this component and undo themselves when they finish. Init must be called with the controller
 * before any action.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Phuong thuc hanh dong cua nhat vat neu bi tan cong cua enemy
/// </summary>

//======> So le/ So luc
public class CharacterBehaviorController : MonoBehaviour
{
    protected BaseCharacterController characterController;
    #region Time
    //Time Tam thoi lay theo animation
    protected const float TIME_NOT_SET = -1f;
    /// <summary>
    /// Length of the die clip, read on the first death and cached for later deaths of this pooled
    /// object.
    /// </summary>
    protected float timeAniDie = TIME_NOT_SET;
    #endregion

    #region Coroutime
    IEnumerator IEStun;
    IEnumerator ieCountReduceDamage;

    #endregion

    #region Parameter
    private List<int> listIdHeroesActiveReduceDamage = new List<int>();
    #endregion


    #region Override 
    void OnEnable()
    {

    }

    void OnDisable()
    {
        StopAllCoroutines();
        // The coroutines and the list are reset, so a pooled object starts clean.
        listIdHeroesActiveReduceDamage.Clear();
    }
    #endregion





    #region Init
    public void Init(BaseCharacterController characterController)
    {
        this.characterController = characterController;
    }

    #endregion

    #region Set Action...
    public void SetDie()
    {
        characterController.stateController.currentState.EndState();
        // Leaving the owner's list stops enemies from targeting this unit in their decision loops.
        characterController.playerController.listCharacter.Remove(characterController);
        characterController.aniController.SetAniDie();
        characterController.mGameObj.GetComponent<BoxCollider2D>().enabled = false;
        characterController.stateParameter.isDie = true;
        characterController.publicInfo.SetDie();
        characterController.rig2d.velocity = Vector2.zero;
        if (timeAniDie == TIME_NOT_SET)
        {
            // Read after SetAniDie, so track 0 already holds the die clip.
            timeAniDie = characterController.aniController.GetTimeAniCurrent();
        }
        StartCoroutine(FinishDie(timeAniDie));
    }

    public virtual IEnumerator FinishDie(float time)
    {
        yield return Yielders.Get(time);
        // Deactivation triggers the controller's OnDisable, which returns the object to the pool.
        characterController.mGameObj.SetActive(false);
    }

    public void SetVictory()
    {
        characterController.aniController.SetAniVictory();
    }

    public void SetLose()
    {
        characterController.aniController.SetAniLose();
    }

    public void DisableStrengAura(List<int> listId, float rateUp)
    {
        characterController.infoParameter.DisAbleUpStreng(rateUp);
    }

    /// <summary>
    /// Xử lý cái strengAura chạm với tháp
    /// </summary>
    /// <param name="listId"></param>
    /// <param name="rateUP"></param>
    public void ActiveStrengAura(List<int> listId, float rateUP)
    {
        // A unit is skipped when its own idCharacter is in listId.
        if (listId.Contains(characterController.idCharacter))
        {
            FunctionHelper.ShowDebugColorRed("Can tru di rateup của chính mình tạo ra");
            return;
        }


        characterController.infoParameter.ActiveUpStreng(rateUP);

    }

    public void KnockedBack(float disKnockBack, int dir)
    {
        if (characterController.dataCharacter.isResistance) return;
        float distKnock;
        Vector3 posAfter = new Vector3(0, 0);
        // dir -1 pushes toward larger x and dir 1 toward smaller x, by moving the transform
        // directly. For example, x 4 with distance 1.5 and dir 1 gives 2.5.
        if (dir == -1)
        {
            distKnock = characterController.mtrans.position.x + disKnockBack;
        }
        else
        {
            distKnock = characterController.mtrans.position.x - disKnockBack;
        }

        posAfter = characterController.mtrans.position;
        posAfter.x = distKnock;
        characterController.mtrans.position = posAfter;

    }


    public void Stun(float timeStun)
    {
        characterController.stateParameter.isStun = true;
        // A new stun replaces the old timer, so a 3-second stun followed by a 1-second stun one
        // second later ends at second 2.
        if (IEStun != null)
            StopCoroutine(IEStun);
        IEStun = DisAbleStun(timeStun);
        StartCoroutine(IEStun);

    }
    IEnumerator DisAbleStun(float time)
    {
        yield return Yielders.Get(time);
        characterController.stateParameter.isStun = false;
    }


    /// <summary>
    /// Kích hoạt giảm sát thương
    /// </summary>
    /// <param name="idHero">skill từ nhân vật có id.</param>
    /// <param name="quantityReduce">số damage giảm.</param>
    /// <param name="timeActive">bao lâu.</param>
    public void ActiveReduceDamage(int idHero, float quantityReduce, float timeActive)
    {

        FunctionHelper.ShowDebugColor("Active shiel", timeActive);
        if (ieCountReduceDamage != null)
            StopCoroutine(ieCountReduceDamage);
        ieCountReduceDamage = EndReduceDamage(idHero, quantityReduce, timeActive);
        StartCoroutine(ieCountReduceDamage);

        // Assigns the rate rather than adding to it, so overlapping shields do not stack.
        characterController.infoParameter.rateReduceDamage = quantityReduce;
    }


    IEnumerator EndReduceDamage(int idHero, float quantityReduce, float timeActive)
    {
        yield return Yielders.Get(timeActive);
        FunctionHelper.ShowDebugColor("Stop Shield", timeActive);
        // Removes this shield's amount and never lets the rate drop below 0.
        characterController.infoParameter.rateReduceDamage -= quantityReduce;
        if (characterController.infoParameter.rateReduceDamage < 0)
        {
            characterController.infoParameter.rateReduceDamage = 0;
        }

    }
    #endregion

}
