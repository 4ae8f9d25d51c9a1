/*
 * Great horn special weapon. OnAttackSpecial activates the object, and a coroutine slides it along
 * local negative x until it has travelled the special range. The coroutine then snaps it back to
 * its local origin and hides it. While the weapon is active, its trigger deals special damage to
 * enemy characters, or otherwise to enemy towers.
 */
using App;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class WeaponGreatHornController : MonoBehaviour
{
    private GreatHornController greatHornController;
    private void OnTriggerEnter2D(Collider2D collision)
    {
        if (collision.CompareTag(StringHelper.TAG_CHARACTER) || collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTarget(collision);
        }
    }

    public void Init(GreatHornController greatHornController)
    {
        this.greatHornController = greatHornController;
    }

    private void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController tmpCharacter = collision.GetComponent<BaseCharacterController>();
        // An enemy character is damaged and the method returns, so a single collider never damages
        // both a character and a tower.
        if (tmpCharacter != null && greatHornController.idPlayer != tmpCharacter.idPlayer)
        {
            tmpCharacter.AddHP(-greatHornController.infoParameter.damageSpecial);
            return;
        }
        TowerController towerController = collision.GetComponent<TowerController>();
        if (towerController == null)
        {
            print("null cmnr");
        }
        if (towerController != null && towerController.idTower != greatHornController.idPlayer)
        {
            towerController.AddHp(-greatHornController.infoParameter.damageSpecial);
        }

    }



    private IEnumerator IenforceSkill()
    {
        float counterRange = 0f;
        float Range = greatHornController.infoParameter.rangerAttackSpecial;
        float cachedDeltaTime = Time.deltaTime;
        // The step size is fixed from the frame time at the start. For example, range 4 and dt
        // 0.02 give a step of 0.32, which means 13 steps of about 0.02 s, roughly 0.26 s in total.
        float deltaRange = cachedDeltaTime * Range * 4f;
        while (counterRange < Range)
        {
            counterRange += deltaRange;
            Vector2 Pos = transform.localPosition;
            // The movement is in local space, so the parent transform sets the real direction of
            // travel.
            Pos.x -= deltaRange;
            transform.localPosition = Pos;
            yield return Yielders.Get(cachedDeltaTime);
        }
        // Resetting the position makes the next sweep start from the origin.
        transform.localPosition = Vector3.zero;
        gameObject.SetActive(false);
    }

    public void OnAttackSpecial()
    {
        gameObject.SetActive(true);
        StartCoroutine(IenforceSkill());
    }
}
