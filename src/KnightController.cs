/*
 * Knight character setup. It creates parameters, attaches a KnightStateController, and exposes a
 * switch for the Spine ghost trail that AttackKnightState uses during its dash.
 */
using Spine.Unity.Modules;
using UnityEngine;
public class KnightController : BaseCharacterController
{
    [SerializeField]
    private SkeletonGhost ghoster;

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<KnightStateController>();
        stateController.InitConstant(this);
    }

    public void SetGhost(bool isEnable)
    {
        // Toggles only the trail flag; the component comes from the serialized field.
        ghoster.ghostingEnabled = isEnable;
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.Knight_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
}
