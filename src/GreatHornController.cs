/*
 * Great horn controller: on first init it creates fresh parameters, adds the great horn state
 * controller and links the horn weapon. It also supplies the hurt and die sounds.
 */
using App;
using UnityEngine;

public class GreatHornController : BaseCharacterController
{
    public WeaponGreatHornController weaponGreatHornController;
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<GreatHornStateController>();
        stateController.InitConstant(this);
        // The weapon is a serialized reference. It receives this controller after the state setup,
        // so it can read the player id and the special damage.
        weaponGreatHornController.Init(this);
    }
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.TAUREN_DIE_SOUND);
    }
}
