/*
 * Skeleton character: on first initialisation it creates new info and state parameters, adds a
 * SkeletonStateController to its GameObject and hands itself to it through InitConstant. It also
 * supplies the skeleton's die and hurt sounds.
 */
using UnityEngine;
public class SkeletonController : BaseCharacterController
{
    public SkeletonController()
    {
    }

    public override void InitFisrt()
    {
        this.isInitFirst = true;
        this.infoParameter = new CharacterInfoParameter();
        this.stateParameter = new CharacterStateParameter();

        this.stateController = mGameObj.AddComponent<SkeletonStateController>();
        this.stateController.InitConstant(this);
    }

    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.SKELETON_DIE_SOUND);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_SKELETON);
    }
}
