/*
 * Ogre cannon character setup. It creates parameters, attaches an OrgeCannonStateController, and
 * sets the metal hurt sound and the ogre death sound.
 */
using UnityEngine;
public class OrgeCannonController : BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<OrgeCannonStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.ORGE_DIE_SOUND);
    }
}
