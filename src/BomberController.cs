/*
 * Sets up the bomber. First-time init creates its parameter objects and attaches a
 * BomberStateController initialised with this controller. Hurt plays the non-metal hit sound.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class BomberController : BaseCharacterController
{
	public override void InitFisrt()
	{
		isInitFirst = true;
		infoParameter = new CharacterInfoParameter();
		stateParameter = new CharacterStateParameter();
		stateController = mGameObj.AddComponent<BomberStateController>();
		stateController.InitConstant(this);
	}

	public override void SetSoundHurt()
	{
		AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
	}

}
