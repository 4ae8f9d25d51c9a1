/*
 * Spider controller: besides the usual first-init setup and sounds, it overrides damage handling.
 * Incoming damage is reduced by rateReduceDamage, and the health bar is updated. At zero health
 * the spider dies. From star 4, its death also gives every character of the same type on its own
 * team an attack speed boost, once per activation.
 */
using App;
using UnityEngine;

public class SpiderController : BaseCharacterController
{
    private bool isActiveSwarmsAttack;

    public float totalTimeTakeDamage = 3f;

    public float distTimeTakeDamage = 0.4f;
    private int starSwarmsAttack = 4;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<SpiderStateController>();
        stateController.InitConstant(this);
    }

    public override void AddHP(float quantity)
    {
        if (stateParameter.isNeverDie)
        {
            return;
        }
        if (infoParameter.rateReduceDamage > 0 && quantity < 0)
        {
            // Only damage (a negative quantity) is reduced. For example, quantity -100 with rate
            // 0.2 gives -100 - (-20) = -80.
            quantity -= quantity * infoParameter.rateReduceDamage;
        }
        infoParameter.hp += quantity;
        publicInfo.SetViewProcessHp(infoParameter.hpMax, infoParameter.hp);
        if (infoParameter.hp <= 0)
        {
            characterBehaviorController.SetDie();
            ActiveSwarmsAttack();
            SetSoundDie();
        }
        if (quantity < 0)
        {
            // Each damage amount is shown as a critical-coloured number at the health bar,
            // including the killing blow.
            EventGamePlayManager.instance.sendShowTakeDamage.Invoke(quantity, TypeTakeDamgeColor.CRITCAL, publicInfo.objAllHp.transform.position);
        }
    }

    private void ActiveSwarmsAttack()
    {
        // The flag makes the boost fire once per life, even if AddHP is called again after death.
        if (infoParameter.star < starSwarmsAttack || isActiveSwarmsAttack)
        {
            return;
        }
        isActiveSwarmsAttack = true;
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            // Characters are matched by idCharacter, so this spider is included too if it is still
            // in the list.
            if (playerController.listCharacter[i].idCharacter == idCharacter)
            {
                playerController.listCharacter[i].SwarmsAttackSpeed(GetRateUpSkillPassive(starSwarmsAttack));
            }
        }
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Resetting the flag lets a pooled spider trigger the swarm boost again when it is reused.
        isActiveSwarmsAttack = false;
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SPIDER_DIE_SOUND);
    }
}
