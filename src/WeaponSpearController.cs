/*
 * Handles a spear projectile. It picks its sprite according to whether it is a special shot. On
 * touching the platform it stops, turns static and hides itself after timeExplosion seconds.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeaponSpearController : BaseWeaponController
{
    public SpriteRenderer iconWeapon;
    public Sprite spriteS1;
    public Sprite spriteS3;

    public float timeExplosion = 0.2f;
    public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
    {
        // isSkillSpecial must already be set when this is called, because the sprite is chosen
        // here.
        if (isSkillSpecial)
        {
            iconWeapon.sprite = spriteS3;
        }
        else
        {
            iconWeapon.sprite = spriteS1;
        }
        base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
    }

    public override void ColliderFlatform()
    {
        isFire = false;
        box2D.enabled = false;
        StartCoroutine(HideWeapon());
    }

    IEnumerator HideWeapon()
    {
        box2D.enabled = false;
        rig2d.velocity = Vector2.zero;
        // A static body does not move, so the spear stays where it landed until it is deactivated.
        rig2d.bodyType = RigidbodyType2D.Static;
        yield return Yielders.Get(timeExplosion);
        mGameObj.SetActive(false);
    }
}
