/*
 * Warrior character setup, plus damage handling. At exactly star 4 incoming damage can be dodged
 * entirely. While the special stance flag is set, any damage that gets through is cut to 1%.
 */
using UnityEngine;
public class HumanWarriorController : BaseCharacterController
{
    private float rateUp;
    private int starActiveDodge = 4;
    /// <summary>
    /// The factor applied to damage during the stance, so -200 becomes -2.
    /// </summary>
    private float rateReduceDame = 0.01f;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<HumanWarriorStateController>();
        stateController.InitConstant(this);
    }

    public override void AddHP(float quantity)
    {
        if (quantity < 0)
        {
            // The dodge applies only at exactly star 4, not above.
            if (infoParameter.star == starActiveDodge)
            {
                int random = Random.Range(0, 101);

                // The rate is looked up with star 3, one below starActiveDodge. With rateUp 25,
                // random values 0 to 24 dodge, which is 25 of 101.
                rateUp = GetRateUpSkillPassive(starActiveDodge - 1);

                if (random < rateUp)
                {
                    FunctionHelper.ShowDebugColorRed("Dodge");
                    return;
                }
            }
        }
        // Checked after the dodge, so a dodged hit never reaches the reduction; healing (quantity
        // >= 0) is never scaled.
        if (stateParameter.isReduceDamage && quantity < 0)
        {
                quantity *= rateReduceDame;
        }
        base.AddHP(quantity);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.WARRIOR_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

}
