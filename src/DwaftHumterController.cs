/*
 * Sets up the dwarf hunter character. From star 4, it activates a strength aura through the
 * player's skillAuraController. The aura rate is the fourth bonus skill's parameter, raised by
 * that skill's level bonus. Disabling the object removes the aura with the same rate. The hunter
 * also has its own state controller, sounds and S3 effect.
 */
using UnityEngine;

public class DwaftHumterController : BaseCharacterController
{
    [HideInInspector] public GameObject objFxS3;
    private float rateUp;
    int starActiveStrengAura = 4;
    public override void OnDisable()
    {
        base.OnDisable();
        // Removes the aura whenever the hunter is disabled.
        SetStopSkillPassiveStrengAura();
    }

    /// <summary>
    /// init first character
    /// </summary>
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<DwaftHumterStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSkillPassiveStrengAura()
    {
        if (infoParameter.star >= starActiveStrengAura)
        {
            playerController.skillAuraController.ActiveStrengAura(idCharacter, GetRateUpStreng());
        }
    }

    private float GetRateUpStreng()
    {

        // Example: parameter 0.2 with a level bonus of 0.5 → 0.2 + 0.2 × 0.5 = 0.3. It is
        // recomputed on disable, so the same rate is passed as on activation while the data is
        // unchanged.
        rateUp = dataCharacter.listBonousActiveSkills[starActiveStrengAura - 1].parameter;
        float rateUpListLevelSkill = DataController.Instance.GetRateBonusLevelSkill(infoParameter.levelSkills[starActiveStrengAura - 1]);
        rateUp = rateUp + rateUp * rateUpListLevelSkill;
        return rateUp;
    }

    public override void SetStopSkillPassiveStrengAura()
    {
        // Returns without touching the aura if the hunter has not been initialized yet.
        if (!isInit)
        {
            return;
        }
        if(infoParameter.star>= starActiveStrengAura)
        {
            playerController.skillAuraController.DisableStrengAura(idCharacter, GetRateUpStreng());
        }
    }

    /// <summary>
    /// call when character die
    /// </summary>
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.HUNTER_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }

    private void OnEnable() {
        // Hides the S3 effect each time the hunter is enabled.
        objFxS3.SetActive(false);
    }
}
