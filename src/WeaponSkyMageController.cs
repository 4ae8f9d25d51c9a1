using System.Collections;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Damage trigger for the sky mage's special attack. Fire turns on the box with a damage value and
/// clears the record of what was hit; while it is on, each opposing character entering the trigger
/// takes that damage once, and at most one tower not matching the mage's player id takes it once
/// per firing. EndFire turns the box off, and disabling or enabling the component also turns it off
/// or on.
/// </summary>
public class WeaponSkyMageController : MonoBehaviour
{
    public BoxCollider2D box2D;
    private SkyMageController skymageController;
    private float damage;
    private bool isDamageTower;
    /// <summary>
    /// Characters already hit in the current firing; Fire clears it so they can be hit again next
    /// time.
    /// </summary>
    private List<BaseCharacterController> listCharacterHit = new List<BaseCharacterController>();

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
    private void OnDisable()
    {
        if (box2D != null)
        {
            this.box2D.enabled = false;
        }
    }
    private void OnEnable()
    {
        if (box2D != null)
        {
            this.box2D.enabled = true;
        }

    }
    public void Init(SkyMageController skymageController)
    {
        this.skymageController = skymageController;
        // Starts off so nothing is hit before Fire.
        this.box2D.enabled = false;
    }


    private void OnColliderTarget(Collider2D collision)
    {
        BaseCharacterController character = collision.GetComponent<BaseCharacterController>();

        // Damage is dealt only to a character not yet hit in this firing and belonging to another
        // player.
        if (character != null
            && listCharacterHit.Contains(character) == false
            && this.skymageController.idPlayer != character.idPlayer)
        {
            character.AddHP(-damage);
            listCharacterHit.Add(character);
        }
    }

    private void OnColliderTower(Collider2D collision)
    {
        TowerController tower = collision.GetComponent<TowerController>();
        // The tower's id is compared with the mage's player id to tell the sides apart.
        if (tower != null && isDamageTower == false && tower.idTower != this.skymageController.idPlayer)
        {
            isDamageTower = true;
            tower.AddHp(-damage);
        }
    }

    private IEnumerator OnableTriggerAgain()
    {
        yield return Yielders.Get(0.05f);
    }

    public void Fire(float damage)
    {
        this.box2D.enabled = true;
        this.damage = damage;
        // Clearing the list and the tower flag lets every target be hit once again in this firing.
        this.listCharacterHit.Clear();
        isDamageTower = false;
    }
    public void EndFire()
    {
        this.box2D.enabled = false;
    }
}
