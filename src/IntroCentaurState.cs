/*
 * Adds nothing to IntroStateCharacter, and CentaurStateController attaches it as the centaur's
 * intro state.
 */
using UnityEngine;

public class IntroCentaurState : IntroStateCharacter 
{
    
}
