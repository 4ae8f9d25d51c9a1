/*
 * Adds nothing to IntroStateCharacter, and SpiderGreenStateController attaches it as the green
 * spider's intro state.
 */
using UnityEngine;

public class IntroSpiderGreenState : IntroStateCharacter 
{
    
}
