/*
 * Pooled arrow for the centaur's long attack. StartFireWithEngleAndSpeed places it, sets its
 * velocity and facing, and marks it as firing. Each Update runs the base update and then checks
 * how far the arrow has flown along x; once that passes the range given at launch, the arrow stops
 * and deactivates itself.
 */
using UnityEngine;
public class ArrowCentaur : BaseWeaponController
{
	private Vector3 posStart = new Vector3(0f, 0f, 0f);
	private Vector3 posCurrent = new Vector3(0f, 0f, 0f);
	private float tempDist;
	private float rangerFire = 3f;
    protected override void OnEnable()
    {
        // Each time the arrow is activated, the collider is re-enabled, the hit effect is hidden
        // and the weapon icon is shown, each only if it is assigned.
        if(box2D != null)
		{
			box2D.enabled = true;
		}
		if(objFxCollider != null)
		{
			objFxCollider.SetActive(false);
		}
		if(objIconWeapon != null)
		{
			objIconWeapon.SetActive(true);
		}
    }
    protected override void Update()
    {
        base.Update();
		CheckEndFire();
    }
    /// <summary>
    /// The angle sets only the slope, and dir forces the sign of x: -1 flies toward +x, any other
    /// value toward -x. Example: angle 30 with dir 1 gives x 0.866, flipped to -0.866, y 0.5, and
    /// scale x -1.
    /// </summary>
    public void StartFireWithEngleAndSpeed(Vector3 pos, int dir, float engle, 
	float speed, BaseCharacterController characterController, float damage, float ranger)
	{
		damageCurrent		=	damage;
		currentEngle		=	engle;
		currentSpeed		=	speed;
		rangerFire			=	ranger;
		this.characterController			=	characterController;
		isFire				=	true;
		mTrans.position		=	pos;
		posStart			=	pos;
		mGameObj.SetActive(true);
		box2D.enabled		=	true;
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

	private void CheckEndFire()
	{
		if(!isFire)
		{
			return;
		}
		// Only horizontal travel counts, so a falling arrow ends by distance along x alone.
		tempDist	=	Mathf.Abs(mTrans.position.x - posStart.x);
		if(tempDist > rangerFire)
		{
			isFire					=	false;
			rig2d.velocity			=	Vector2.zero;
			mGameObj.SetActive(false);
		}
	}
}
