/*
 * Cannon attack decision with no overrides; it uses the inherited selection logic.
 */
using UnityEngine;

public class AttackCannonDecide : AttackCharacterDecide {
	public AttackCannonDecide()
	{
	}
}
