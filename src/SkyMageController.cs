/*
 * Sky mage character: on first initialisation it creates new info and state parameters, adds and
 * sets up a SkyMageStateController, and then initialises its weapon controller with itself. It
 * also supplies the mage's hurt and die sounds.
 */
using UnityEngine;


public class SkyMageController : BaseCharacterController
{
    /// <summary>
    /// Used by AttackSkyMageState for the special attack; it must be assigned before InitFisrt,
    /// which calls Init on it.
    /// </summary>
    public WeaponSkyMageController weaponController;
    public SkyMageController()
    {
    }

    public override void InitFisrt()
    {
        this.isInitFirst = true;
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();

        this.stateController = mGameObj.AddComponent<SkyMageStateController>();
        this.stateController.InitConstant(this);

        this.weaponController.Init(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SKY_MAGE_DIE_SOUND);
    }
}
