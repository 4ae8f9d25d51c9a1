/*
 * Pooled projectile for the green spider's short attack. Fire launches it, and the collision
 * callbacks stop it on its first hit that is not on its own side. Characters receive damage over
 * time, and towers take an immediate hit scaled to the whole over-time amount.
 */
using UnityEngine;

public class BulletSpiderGreen : BaseWeaponController
{
	private float engle;
	private float totalTimeTakeDamager;
	private float distTimeTakeDamage;
	public void Fire(BaseCharacterController characterController, Vector3 pos, 
	float speed, int dir, float timeTakeDamager, float distTimeTakeDamage, float damage)
	{
		damageCurrent			=	damage;
		currentEngle			=	engle;
		currentSpeed			=	speed;
		totalTimeTakeDamager	=	timeTakeDamager;
		this.distTimeTakeDamage	=	distTimeTakeDamage;
		this.characterController			=	characterController;
		isFire				=	true;
		mTrans.position		=	pos;
		mGameObj.SetActive(true);
		box2D.enabled		=	true;
		// engle is never assigned in this class, so it stays 0 and the direction starts as (1, 0).
		// dir then picks only the sign, -1 giving +x and any other value -x, so the shot is
		// horizontal.
		dirArrow.x			=	Mathf.Cos(Mathf.Deg2Rad *engle );
		dirArrow.y			=	Mathf.Sin(Mathf.Deg2Rad *engle );
		dirArrow.z			=	0f;
		if(dir == -1)
		{
			if(dirArrow.x < 0f)
			{
				dirArrow.x *= -1f;
			}
		}
		else
		{
			if(dirArrow.x > 0f)
			{
				dirArrow.x *= -1f;
			}
		}
		rig2d.velocity		=	dirArrow * currentSpeed;
		if(dir == -1)
		{
			tempVector3.x				=	1f;
			tempVector3.y				=	1f;
			mTrans.localScale			=	tempVector3;
		}
		else
		{
			if(dirArrow.x < 0f)
			{
				tempVector3.x				=	-1f;
				tempVector3.y				=	1f;
				mTrans.localScale			=	tempVector3;
			}
		}
	}
	public override void ColliderTargetCharacter(GameObject gameobj)
	{
		if(!isFire)
		{
			return;
		}
		BaseCharacterController 	character		=	gameobj.GetComponent<BaseCharacterController>();
		if(character != null)
		{
			// Same-player characters are ignored and the bullet keeps flying; anything else,
			// including a collider without a BaseCharacterController, ends the shot.
			if(character.idPlayer == characterController.idPlayer)
			{
				return;
			}
		}
		
		box2D.enabled = false;
		isFire = false;
        ShowFx();
		if(character == null)
		{
			
			return;
		}

		/// enemy nhận dc sát thuương
		character.TakeDamageOverTime(totalTimeTakeDamager, distTimeTakeDamage, damageCurrent);
	}
	public override void ColliderTargetTower(GameObject gameobj)
	{
		if(!isFire)
		{
			return;
		}
		TowerController towwer = gameobj.GetComponent<TowerController>();
		if(towwer != null)
		{
			if(towwer.idTower == characterController.idPlayer)
			{
				return;
			}
		}
		box2D.enabled = false;
		isFire = false;
		ShowFx();
		if(objFxCollider != null)
		{
			objFxCollider.SetActive(true);
		}
		if(towwer == null)
		{
			
			return;
		}

		/// enemy nhận dc sát thuương
		towwer.AddHp(-damageCurrent * (totalTimeTakeDamager / distTimeTakeDamage));

	}
}
