/*
 * Green spider character. InitFisrt marks it initialised, creates new parameter objects, adds
 * SpiderGreenStateController and calls InitConstant on it.
 */
using UnityEngine;

public class SpiderGreenController :BaseCharacterController
{
    public override void InitFisrt()
    {
        isInitFirst					=	true;
		infoParameter				=	new CharacterInfoParameter();
		stateParameter				=	new CharacterStateParameter();
		stateController				=	mGameObj.AddComponent<SpiderGreenStateController>();
		stateController.InitConstant(this);
    }
}
