/*
 * A bomb projectile. It is fired as a dynamic body and detonates on hitting the ground or an enemy
 * character. Detonating freezes it, waits timeExplosion, damages everything in a box on the attack
 * layers, then deactivates the object. The isFire flag prevents a second detonation from a later
 * character contact.
 */
using System.Collections;
using UnityEngine;

public class BombController : BaseWeaponController
{
    /// <summary>
    /// Full width and height of the damage box, centered on the bomb.
    /// </summary>
    public Vector2 rangerExplosion = new Vector2(1.5f, 1.5f);
    public float timeExplosion= 0.2f;
    Collider2D[] arrayColliderEnemy;
    public override void StartFire(Vector3 pos, int dir, BaseCharacterController characterController, float damage)
    {
        // The body is made dynamic again because Explosionbomb leaves it static.
        rig2d.bodyType = RigidbodyType2D.Dynamic;
        base.StartFire(pos, dir, characterController, damage);
    }

    public override void ColliderFlatform()
    {
        // Unlike ColliderTargetCharacter, this does not check isFire first.
        isFire = false;
        StartCoroutine(Explosionbomb());
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        if (!isFire) return;

        BaseCharacterController temp = gameobj.GetComponent<BaseCharacterController>();

        // Contact with a character of the thrower's own side neither explodes nor clears isFire.
        if (temp.idPlayer == characterController.idPlayer)
        {
            return;
        }
        isFire = false;
        StartCoroutine(Explosionbomb());
    }

    private IEnumerator Explosionbomb()
    {
        // The collider is disabled and the body frozen, so nothing else triggers during the delay.
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        rig2d.bodyType = RigidbodyType2D.Static;
        yield return Yielders.Get(timeExplosion);
        arrayColliderEnemy = Physics2D.OverlapBoxAll(mTrans.position, rangerExplosion, 0, characterController.publicInfo.layerAttack);

        for (int i = 0; i < arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController tempCharacterController = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if (tempCharacterController != null)
            {
                if (characterController.idPlayer != tempCharacterController.idPlayer)
                {
                    FunctionHelper.ShowDebugColor("Enemy Danh dc oke");
                    // Damage uses the thrower's damageSpecial, read at detonation time rather than
                    // when the bomb was fired.
                    tempCharacterController.AddHP(-characterController.infoParameter.damageSpecial);
                }
            }
            // Towers are damaged without an idPlayer comparison; only layerAttack filters them.
            TowerController tempTower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if (tempTower != null)
            {
                tempTower.AddHp(-characterController.infoParameter.damageSpecial);
            }
        }
        // The object is deactivated rather than destroyed.
        mGameObj.SetActive(false);
    }
}
