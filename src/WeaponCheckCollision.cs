/*
 * Trigger relay for the spider's toxic weapon; hits only count while the weapon is firing. Enemy
 * characters take damage over time, using the spider's total time, tick interval and special
 * damage. A tower not owned by the spider's player takes the special damage at once.
 */
using UnityEngine;

public class WeaponCheckCollision : MonoBehaviour
{
    public WeaponToxicSpider weaponToxic;
    SpiderController spiderController;
    private void OnTriggerEnter2D(Collider2D collision)
    {

        if (!weaponToxic.isFire)
        {
            return;
        }
        if (collision.CompareTag(StringHelper.TAG_CHARACTER))
        {
            OnColliderCharacter(collision);
        }
        if (collision.CompareTag(StringHelper.TAG_TOWER))
        {
            OnColliderTower(collision);
        }
    }

    private void OnColliderCharacter(Collider2D collision)
    {
        if (spiderController == null)
        {
            // The owner is cast and cached on the first character hit, so it must be a
            // SpiderController.
            spiderController = (SpiderController)weaponToxic.characterController;
        }
        BaseCharacterController tmpCharacter = collision.GetComponent<BaseCharacterController>();
        if (weaponToxic.characterController.idPlayer != tmpCharacter.idPlayer)
        {
            tmpCharacter.TakeDamageOverTime(spiderController.totalTimeTakeDamage, spiderController.distTimeTakeDamage, spiderController.infoParameter.damageSpecial);
        }
    }

    private void OnColliderTower(Collider2D collision)
    {
        TowerController tmpTower = collision.GetComponent<TowerController>();
        if (weaponToxic.characterController.idPlayer != tmpTower.idTower)
        {
            tmpTower.AddHp(-weaponToxic.characterController.infoParameter.damageSpecial);
        }
    }
}
