/*
 * Character controller whose first-time setup creates parameter objects and attaches its own state
 * controller. It also holds the box that the special attack damages.
 */
using UnityEngine;
using Spine.Unity;
using Spine;
using Sirenix.OdinInspector;

public class IronManController : BaseCharacterController
{
    public Transform transPosS3;
    /// <summary>
    /// Size of the overlap box, centered at transPosS3, that the special attack damages. The
    /// default is 2 by 2.
    /// </summary>
    public Vector2 rangerBoxS3 = new Vector2(2,2);

    //Override
    #region
    public IronManController()
    {

    }

    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();

        stateController = mGameObj.AddComponent<IronManStateController>();
        stateController.InitConstant(this);
    }
    #endregion

    //Sound Character
    #region
    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.IRON_MAN_DIE_SOUND);
    }
    #endregion

}
