/*
 * An action whose Act is empty, so running it changes nothing.
 */
using UnityEngine;

public class AttackAction : BaseCharacterAction
{

    public override void Act()
    {
        
    }

}
