/*
 * Throw-axe hit logic. While the axe's trigger collider is enabled, entering an enemy character
 * deals short damage to it, and entering a tower deals short damage to that tower. A double-damage
 * animation event switches the collider off and turns it back on 0.05 s later. Unity then raises
 * fresh trigger-enter events, so targets still inside the box are hit a second time.
 */
using App;
using System.Collections;
using Spine;
using UnityEngine;

public class WeaponAxeController : MonoBehaviour
{
    private AxeController axeController;

    private PublicInfoAxe publicInfoAxe;

    private IEnumerator ieOnableTriggerAgain;

    private string nameAttackDoubleDamage = StringHelper.EVENT_DOUBLE_DAME;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(StringHelper.TAG_CHARACTER))
        {
            OnColliderTarget(collision);
        }
        else if (collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTower(collision);
        }
    }

    public void Init(AxeController axeController, PublicInfoAxe publicInfoAxe)
    {
        this.axeController = axeController;
        this.publicInfoAxe = publicInfoAxe;
        // Subscribes to the axe skeleton's animation events. Init must run before any such event,
        // so that publicInfoAxe is set.
        axeController.aniController.aniSkeleton.state.Event += new Spine.AnimationState.TrackEntryEventDelegate(HandleEventAni);
    }

    private void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController tmpCharacter = collision.GetComponent<BaseCharacterController>();
        if (axeController.idPlayer != tmpCharacter.idPlayer)
        {
            tmpCharacter.AddHP(-axeController.infoParameter.damageShort);
        }
    }

    private void OnColliderTower(Collider2D collision)
    {
        TowerController tmpTower = collision.GetComponent<TowerController>();
        if (tmpTower != null)
        {
            // Towers are damaged with no owner check.
            tmpTower.AddHp(-axeController.infoParameter.damageShort);
        }
    }

    protected virtual void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttackDoubleDamage)
        {
            publicInfoAxe.boxThrowAxe2D.enabled = false;
            // Any pending re-enable is cancelled, so back-to-back events restart the 0.05 s gap.
            if (ieOnableTriggerAgain != null)
            {
                StopCoroutine(ieOnableTriggerAgain);
            }
            ieOnableTriggerAgain = OnableTriggerAgain();
            StartCoroutine(ieOnableTriggerAgain);
        }
    }

    private IEnumerator OnableTriggerAgain()
    {
        yield return Yielders.Get(0.05f);
        FunctionHelper.ShowDebugColorRed("Agian");
        publicInfoAxe.boxThrowAxe2D.enabled = true;
    }

}
