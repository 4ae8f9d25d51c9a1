/*
 * Rogue character setup, plus a dodge. At exactly star 4, each hit can be ignored with the passive
 * rate looked up at star 3. Other damage and all healing pass straight to the base.
 */
using UnityEngine;
public class RoguesController : BaseCharacterController
{
    private float rateUp;
    private int starActiveDodge = 4;
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<RoguesStateController>();
        stateController.InitConstant(this);
    }

    public override void AddHP(float quantity)
    {
        if (quantity < 0)
        {
            if (infoParameter.star == starActiveDodge)
            {
                // The roll covers 0 to 100. With rateUp 25, values 0 to 24 dodge, which is 25 of
                // 101.
                int random = Random.Range(0, 101);

                rateUp = GetRateUpSkillPassive(starActiveDodge - 1);
                if (random < rateUp)
                {
                    FunctionHelper.ShowDebugColorRed("Dodge");
                    return;
                }
            }
        }
        // Reached for healing, for any star other than 4, and for hits that were not dodged.
        base.AddHP(quantity);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ROGUE_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
}
