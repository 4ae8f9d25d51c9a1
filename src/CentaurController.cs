/*
 * Centaur character. InitFisrt creates new parameter objects and attaches CentaurStateController,
 * whose InitConstant sets up the centaur's states, while the public fields tune the charge and the
 * arrow.
 */
using UnityEngine;
public class CentaurController : BaseCharacterController
{
    /// <summary>
    /// The charge speed is used both for moving and for the knock-back distance in
    /// AttackCentaureState.
    /// </summary>
    public float			speedMoveS3			=	2f;
    public float			rangerMove			=	2f;
    public float			engleFire			=	60f;
    public float			speedArrowS2		=	8f;
    public override void InitFisrt()
    {
        isInitFirst					=	true;
		infoParameter				=	new CharacterInfoParameter();
		stateParameter				=	new CharacterStateParameter();
		stateController				=	mGameObj.AddComponent<CentaurStateController>();
		stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    public override void SetSoundDie()
    {

    }
}
