/*
 * A state that adds nothing to BaseCharacterState's default behaviour.
 */
using UnityEngine;

public class DieStateCharacter : BaseCharacterState
{

}
