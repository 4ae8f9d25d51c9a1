/*
 * Links one decision to the states chosen when it is true or false.
 */
using UnityEngine;

public class TransitionPlayer
{
    public BaseDecidePlayer decision;
    public BaseStatePlayer trueState;
    public BaseStatePlayer falseState;
}
