/*
 * Homing rocket weapon. FireTarget places it at posStart, copies the shooter's long damage and
 * range, and picks a target. Each Update first ends the flight once horizontal travel passes the
 * range, then turns the rocket toward posTarget and sets its velocity along its up axis. Without a
 * target it heads for a point one range to the right of the start and searches again every frame,
 * and a character target that becomes inactive also triggers a new search. Hitting another
 * player's character or tower applies damage once and deactivates the rocket.
 */
using UnityEngine;
public class RocketIronMan : BaseWeaponController
{
	private float ranger;
	private TowerController towerTarget;
	private BaseCharacterController characterTarget;
	private PlayerController otherPlayerController;
	private bool isTargetCharacter;

	private bool isNoTarget;

	private Vector3 posStart = new Vector3(0, 0, 0);
	private Vector3 posTarget = new Vector3(0, 0, 0);
	private Quaternion newRotation;
    protected override void Update()
    {
		CheckEndFire();
		MoveToTarget();
    }
	public void FireTarget(BaseCharacterController characterController,Vector3 posStart,  float speed)
	{
		rig2d.bodyType = RigidbodyType2D.Dynamic;
		isFire = true;
		this.damageCurrent = characterController.infoParameter.damageLong;
		this.characterController = characterController;
		this.posStart = posStart;
		ranger = characterController.infoParameter.rangerAttackLong;
		otherPlayerController = this.characterController.playerControllerOther;
		this.currentSpeed = speed;
		mTrans.position	= posStart;
		mGameObj.SetActive(true);
		// The body ends up Kinematic, so gravity does not act on it and MoveTarget sets its
		// velocity directly.
		rig2d.bodyType = RigidbodyType2D.Kinematic;
		// Targets are cleared before the search, so a reused pooled rocket gets its target only
		// from this GetTarget call.
		towerTarget = null;
		characterTarget = null;
		GetTarget();
	}
	/// <summary>
	///  Tim kiễm mục tiêu để bắn
	///  đầu tiên thông qua khoảng cách của mình với mục tiêu # và phải nhỏ hơn phạm vi tấn công
	/// </summary>
	private void GetTarget()
	{
		// The search returns from the whole method at the first enemy that is out of range or
		// farther than the best so far, so in that call later enemies and the tower are not
		// checked. Example: with range 5 and enemies at 3 and then 6, the first becomes the target
		// and the search stops at the second.
		float dist =  ranger;
		float tempDist = dist;
		isTargetCharacter = false;
		isNoTarget = true;
		for(int i= 0; i< otherPlayerController.listCharacter.Count;i++)
		{
			tempDist = Mathf.Abs(otherPlayerController.listCharacter[i].mtrans.position.x	- characterController.mtrans.position.x);
			if(tempDist > ranger || tempDist > dist)
			{
				// trả ra kẻ địch, nếu kẻ địch ra khỏi tầm bắn thì trả ra
				return;
			}
			dist = tempDist;
			characterTarget = otherPlayerController.listCharacter[i];
			isNoTarget = false;
			isTargetCharacter = true;
			posTarget = otherPlayerController.listCharacter[i].publicInfo.pointByHit.position;
		}
		tempDist = Mathf.Abs(characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x));
		// The tower becomes the target only when its attack x is strictly closer than the chosen
		// enemy and inside range. It is read from listTower at the enemy player's idPlayer, aiming
		// at posHit.
		if(tempDist < dist && tempDist < ranger)
		{
			towerTarget = otherPlayerController.listTower[otherPlayerController.idPlayer];
			posTarget = otherPlayerController.listTower[otherPlayerController.idPlayer].posHit;
			isNoTarget = false;
			isTargetCharacter = false;
		}
	}
	private void CheckEndFire()
	{
		// This measures horizontal distance only, and once it exceeds ranger the rocket
		// deactivates even while it is still turning.
		float absDist = Mathf.Abs(mTrans.position.x - posStart.x);
	    if(absDist > ranger)
		{
			isFire = false;
			EndFire();
		}
	}

	/// <summary>
	/// Di chuyển đến mục tiêu tạm thời, và em nó sẽ bay thẳng, cho mục tiêu gần mình nhất
	/// </summary>
	private void MoveToTarget()
	{
		if(isNoTarget)
		{
			// This point is rebuilt from posStart each frame, always on the +x side, whatever the
			// shooter's facing.
			posTarget = posStart;
			posTarget.x += ranger;
			MoveTarget();
			GetTarget();
			return;
		}
		if(isTargetCharacter)
		{
			if(!characterTarget.mGameObj.activeInHierarchy)
			{
				isNoTarget = true;
				GetTarget();
			}
		}
		MoveTarget();
	}
	private void MoveTarget()
	{
			// Looks from the target toward the rocket with forward as the up hint. Keeping only
			// the z and w parts limits the turn to the 2D plane, and Slerp by 0.15 each frame
			// eases toward it, so speed stays currentSpeed while the heading bends.
			newRotation = Quaternion.LookRotation(transform.position  - posTarget, Vector3.forward);
        	newRotation.x = 0.0f;
        	newRotation.y = 0.0f;
        	transform.rotation = Quaternion.Slerp(transform.rotation, newRotation, 0.15f);
		  rig2d.velocity = transform.up * currentSpeed;
	}
	public float GetPosXAttackTower(BaseCharacterController controller, float posXTower)
	{
		// Example: a tower at x 10 and a controller at 5 give 9.3, and a controller at 15 gives
		// 10.7, so the point sits 0.7 from the tower on the controller's side.
		float  delta = 0.7f;
		float posX =0f;
		if(posXTower > controller.mtrans.position.x)
		{
			posX = posXTower - delta;
		}
		else
		{
			posX = posXTower + delta;
		}
		return posX;
	}
	private void EndFire()
	{
		mGameObj.SetActive(false);
	}

	public override void ColliderFlatform()
	{
		isFire = false;
		box2D.enabled = false;
		mGameObj.SetActive(false);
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
			if(character.idPlayer == characterController.idPlayer)
			{
				return;
			}
		}
		
		// Hitting a collider without a BaseCharacterController stops firing but leaves the rocket
		// active, and only a character hit deactivates it here.
		box2D.enabled = false;
		isFire = false;
		if(character == null)
		{
			
			return;
		}

		/// enemy nhận dc sát thuương
		character.AddHP(-damageCurrent);
		mGameObj.SetActive(false);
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

		if(objFxCollider != null)
		{
			objFxCollider.SetActive(true);
		}
		if(towwer == null)
		{
			
			return;
		}

		/// enemy nhận dc sát thuương
		towwer.AddHp(-damageCurrent);
		mGameObj.SetActive(false);
	}
}
