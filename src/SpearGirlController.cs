/*
 * Spear girl character: besides the usual setup and sounds, from star 4 upward it turns on a
 * strength aura through its player's skillAuraController, and turns it off again when the
 * component is disabled. The aura rate comes from the bonus entry for star 4 in the character
 * data, raised by that skill's level bonus. Turning the aura on and off computes the rate the same
 * way, so the removed amount matches the added one as long as the data and skill level have not
 * changed in between.
 */
using UnityEngine;

public class SpearGirlController : BaseCharacterController
{
    private int starActiveStrengAura = 4;

    private float rateUp = 0f;

    public SpearGirlController()
    {
    }

    public override void OnDisable()
    {
        base.OnDisable();
        // Runs on every disable, so the aura is withdrawn whenever the character goes inactive.
        SetStopSkillPassiveStrengAura();
    }

    public override void InitFisrt()
    {
        this.isInitFirst = true;
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();

        this.stateController = mGameObj.AddComponent<SpearGirlStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSkillPassiveStrengAura()
    {
        if (infoParameter.star < starActiveStrengAura)
        {
            return;
        }

        this.playerController.skillAuraController.ActiveStrengAura(this.idCharacter, GetRateUpStreng());
    }

    private float GetRateUpStreng()
    {
        // Index 3 (star 4 − 1) selects the entry; e.g. a parameter of 0.2 with a level bonus of
        // 0.5 gives 0.2 + 0.2 × 0.5 = 0.3.
        rateUp = this.dataCharacter.listBonousActiveSkills[starActiveStrengAura - 1].parameter;
        float rateBonousLevel = DataController.Instance.GetRateBonusLevelSkill(infoParameter.levelSkills[starActiveStrengAura - 1]);

        rateUp += rateUp * rateBonousLevel;
        return rateUp;
    }

    public override void SetStopSkillPassiveStrengAura()
    {
        // Skipped until isInit is set, so disabling a character that was never initialised does
        // not reach playerController.
        if (this.isInit == false)
        {
            return;
        }

        if (infoParameter.star < starActiveStrengAura)
        {
            return;
        }

        this.playerController.skillAuraController.DisableStrengAura(this.idCharacter, GetRateUpStreng());
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SPEAR_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
