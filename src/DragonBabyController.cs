/*
 * Sets up a baby dragon character: first pool creation builds its parameters and
 * DragonBabyStateController, each enable hides the special-attack effect, and it selects die and
 * hurt sounds.
 */
using UnityEngine;
public class DragonBabyController : BaseCharacterController
{
    // Fx tan cong S3
    public GameObject objFxs3;

    private int starAuraStreng = 1;

    private void OnEnable()
    {
        // objFxs3 must be assigned, since it is used without a check here and by the dragon's
        // attack state.
        objFxs3.SetActive(false);

        CheckPassiveAura();
    }

    // Chi khi td object pool
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<DragonBabyStateController>();
        stateController.InitConstant(this);
    }

    private void CheckPassiveAura()
    {
        if (!isInit)
        {
            return;
        }
        
        if (starAuraStreng <= infoParameter.star)
        {

        }
    }
    #region SOUND
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.BABY_DRAGON_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    #endregion SOUND
}
