/*
 * Sets up the arcane mage character. First-time init creates fresh info and state parameter
 * objects and attaches an ArcaneMageStateController. The sound overrides play its die and hurt
 * clips.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;
using static BaseCharacterController;

public class ArcaneMageController : BaseCharacterController
{
	public override void InitFisrt()
	{
		isInitFirst = true;
		infoParameter = new CharacterInfoParameter();
		stateParameter = new CharacterStateParameter();
		// Both parameter objects are created before InitConstant is called, so they already exist
		// when this controller is handed to the state controller.
		stateController = mGameObj.AddComponent<ArcaneMageStateController>();
		stateController.InitConstant(this);
	}

	public override void SetSoundDie()
	{
		AudioAssistant.Shot(StringHelper.ARCANEMAGE_DIE_SOUND);
	}

	public override void SetSoundHurt()
	{
		AudioAssistant.Shot(StringHelper.BEATEN_NON_METAL);
	}
}
