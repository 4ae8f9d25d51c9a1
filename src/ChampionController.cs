/*
 * Sets up the champion character. First-time init creates fresh info and state parameters, then
 * attaches a ChampionStateController bound to this controller. It also supplies a metal hurt sound
 * and the champion death sound.
 */
using UnityEngine;

public class ChampionController : BaseCharacterController
{
    [HideInInspector] public GameObject objS3;
    [HideInInspector] public GameObject objFxPrepareS2;
    /// <summary>
    /// Damage reduction amount that IntroChampion gives allies when the champion enters.
    /// </summary>
    public float quantityReduceDamage = 0.2f;
    /// <summary>
    /// How long that damage reduction lasts, passed to ActiveReduceDamage.
    /// </summary>
    public float timeActiveReduceDamage = 1.0f;
    public override void InitFisrt()
    {
        isInitFirst = true;
        infoParameter = new CharacterInfoParameter();
        stateParameter = new CharacterStateParameter();
        stateController = mGameObj.AddComponent<ChampionStateController>();
        stateController.InitConstant(this);
    }

    public override void SetSoundHurt()
    {
        AudioAssistant.Shot(StringHelper.BEATEN_METAL);
    }

    /// <summary>
    /// set sound die
    /// </summary>
    public override void SetSoundDie()
    {
        AudioAssistant.Shot(StringHelper.CHAMPION_DIE_SOUND);
    }
}
