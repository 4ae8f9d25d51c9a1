/*
 * Handles the arcane mage's flame projectile. It flies as a kinematic body. Touching the platform,
 * or an enemy character or tower that carries its component, stops it, swaps its trail for the
 * explosion object and deactivates it after timeDisableWeapon. Hits on characters and towers of
 * the owner's player are ignored.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeaponFlameArcaneMage : BaseWeaponController
{
	public GameObject objExplosion;
	public GameObject objTrailWepon;
	float timeDisableWeapon = 1f;

	protected override void OnEnable()
	{
		// The visuals are reset on each enable, so the flame starts with its trail on and the
		// explosion hidden.
		base.OnEnable();
		objExplosion.SetActive(false);
		objTrailWepon.SetActive(true);
	}

	public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)

	{
		base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);
		// Set after the base launch, so the flame flies as a kinematic body.
		rig2d.bodyType = RigidbodyType2D.Kinematic;
	}


	public override void ColliderFlatform()
	{
		isFire = false;
		ExplosiveWeapon();
	}

	public override void ColliderTargetCharacter(GameObject gameobj)
	{
		if (!isFire)
		{
			return;
		}
		BaseCharacterController character = gameobj.GetComponent<BaseCharacterController>();
		if (character != null && character.idPlayer == characterController.idPlayer)
		{
			return;
		}
		box2D.enabled = false;
		isFire = false;
		// A collider without a character turns off the collider and the firing flag but does not
		// explode or deactivate the flame.
		if (character == null)
		{
			return;
		}
		character.AddHP(-damageCurrent);
		ExplosiveWeapon();
	}

	public override void ColliderTargetTower(GameObject gameobj)
	{
		if (!isFire)
		{
			return;
		}
		TowerController tower = gameobj.GetComponent<TowerController>();
		if (tower != null && tower.idTower == characterController.idPlayer)
		{
			return;
		}
		box2D.enabled = false;
		isFire = false;
		if (tower == null)
		{
			return;
		}
		tower.AddHp(-damageCurrent);
		ExplosiveWeapon();
	}

	void ExplosiveWeapon()
	{
		// Shared by platform and target hits. Velocity is zeroed so the explosion stays where the
		// flame stopped.
		rig2d.velocity = Vector2.zero;
		objExplosion.SetActive(true);
		objTrailWepon.SetActive(false);
		StartCoroutine(DisableWeapon());
	}

	IEnumerator DisableWeapon()
	{
		// After timeDisableWeapon (1 second) the object is deactivated.
		yield return Yielders.Get(timeDisableWeapon);
		mGameObj.SetActive(false);
	}
}
