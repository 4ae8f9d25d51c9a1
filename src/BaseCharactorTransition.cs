/*
 * Data that pairs a decision with the states chosen on true or false.
 */
using UnityEngine;
[System.Serializable]
public class BaseCharactorTransition
{
    public BaseCharaterDecision decision;
    public BaseCharacterState trueState;
    public BaseCharacterState falseState;
    
}
