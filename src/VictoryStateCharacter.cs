using UnityEngine;

/// <summary>
/// With no actions or transitions, this state never leaves on its own.
/// </summary>
public class VictoryStateCharacter : BaseCharacterState
{

}
