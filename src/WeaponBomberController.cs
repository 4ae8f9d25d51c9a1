/*
 * Handles the bomber's bomb. It is launched as a dynamic body. On first touching the platform it
 * turns kinematic and bounces forward in DOTween jump arcs, each shorter, lower and quicker than
 * the last, and after the third arc it hides itself. Hitting an enemy character or tower ends the
 * flight, shows the effect, deals damage when the collider carries one, and kills the running
 * tween.
 */
using DG.Tweening;
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class WeaponBomberController : BaseWeaponController
{
	int countJump = 0;
	Sequence moveWeapon;
	float posY;
	Vector3 posNext = new Vector3(0, 0, 0);
	/// <summary>
	/// These starting values are replaced on every launch.
	/// </summary>
	float forceJump = 2.5f;
	float timeJump = 3;
	float distJump = 4.5f;
	int numberJump = 3;
	bool isJump ;

	public override void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, float speed, BaseCharacterController characterController, float damage)
	{
		// The jump settings are reset on every launch because Jump shrinks them in place. Without
		// the reset, the shrunken values would carry into the next launch.
		isJump = false;
		countJump = 0;
		forceJump = 1.5f;
		timeJump = 1f;
		distJump = 1.5f;
		numberJump = 1;
		rig2d.bodyType = RigidbodyType2D.Dynamic;
		base.StartFireWithEngleAndSpeed(pos, dir, engle, speed, characterController, damage);


	}

	void Jump()
	{
		posNext = mTrans.position;
		if (characterController.direction == -1)
		{
			posNext.x += distJump;
		}
		else
		{
			posNext.x -= distJump;
		}
		// Each bounce cuts height and distance by a quarter and duration by a sixth before they
		// are used. Example: starting from 1.5, 1.5 and 1, the first arc is 1.125 high, 1.125 long
		// and lasts about 0.833; the next is 0.84375, 0.84375 and about 0.694.
		forceJump -= forceJump / 4;
		distJump -= distJump / 4;
		timeJump -= timeJump / 6;
		// numberJump is 1, so each tween is a single arc. OnComplete chains the next bounce.
		moveWeapon = transform.DOJump(posNext, forceJump, numberJump, timeJump, false).OnComplete(NextJump).SetEase(Ease.Linear);
		countJump++;
	}

	public override void ColliderFlatform()
	{
		// Only the first platform contact starts the bouncing; later contacts are ignored.
		if(isJump)
        {
			return;
        }
		isJump = true;
		// Physics is frozen so that the tween alone moves the bomb.
		rig2d.bodyType = RigidbodyType2D.Kinematic;
		rig2d.velocity = Vector2.zero;
		Jump();

	}

	void NextJump()
	{
		// After the third arc the bomb hides itself and disables its collider, without showing the
		// effect.
		if (countJump == 3)
		{
			isFire = false;
			mGameObj.SetActive(false);
			box2D.enabled = false;

		}
		else
		{
			Jump();
		}
	}

	protected override void OnDisable()
	{
		base.OnDisable();
		// Killing the tween on disable keeps it from moving the inactive object or chaining
		// further jumps.
		if (moveWeapon != null)
		{
			moveWeapon.Kill(false);
		}
	}


	public override void ColliderTargetCharacter(GameObject gameobj)
	{
		if (!isFire)
		{
			return;
		}
		BaseCharacterController character = gameobj.GetComponent<BaseCharacterController>();
		// Characters of the owner's player are ignored. Any other collider, even one without a
		// character, ends the flight and shows the effect.
		if (character != null && character.idPlayer == characterController.idPlayer)
		{
			return;
		}
		box2D.enabled = false;
		isFire = false;
		ShowFx();

		if (character == null)
		{
			return;
		}
		character.AddHP(-damageCurrent);
		rig2d.bodyType = RigidbodyType2D.Kinematic;
		rig2d.velocity = Vector2.zero;
		// Stops a bounce in progress, so the tween does not keep moving the bomb after the hit.
		if (moveWeapon != null)
		{
			moveWeapon.Kill(false);
		}
	}

	public override void ColliderTargetTower(GameObject gameobj)
	{
		if (!isFire)
		{
			return;
		}
		TowerController tower = gameobj.GetComponent<TowerController>();
		// A tower whose idTower matches the owner's player id is ignored.
		if (tower != null && tower.idTower == characterController.idPlayer)
		{
			return;
		}
		box2D.enabled = false;
		isFire = false;
		ShowFx();

		// Tower hits also turn on objFxCollider when it is set.
		if (objFxCollider != null)
		{
			objFxCollider.SetActive(true);
		}
		if (tower == null)
		{
			return;
		}
		tower.AddHp(-damageCurrent);
		rig2d.bodyType = RigidbodyType2D.Kinematic;
		rig2d.velocity = Vector2.zero;
		if (moveWeapon != null)
		{
			moveWeapon.Kill(false);
		}
	}
}
