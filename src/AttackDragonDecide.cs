/*
 * Adds nothing to AttackCharacterDecide; the baby dragon keeps the base targeting unchanged.
 */
using UnityEngine;

public class AttackDragonDecide : AttackCharacterDecide
{

}
