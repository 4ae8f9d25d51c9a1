/*
 * Golem character setup. It creates fresh parameters, attaches a GolemStateController, and exposes
 * the special-attack effects and hit point used by AttackGolemState.
 */
using UnityEngine;
public class GolemController : BaseCharacterController
{
    /// <summary>
    /// Read by AttackGolemState: power is toggled on pre_attack, explosion on the special hit.
    /// </summary>
    public GameObject objFxPowerS3, objFxExplosionS3;
    public Transform pointAttackS3;
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<GolemStateController>();
        // The state controller is added to the same GameObject and then given this controller.
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_ROCK);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.GOLEM_DIE_SOUND);
    }
}
