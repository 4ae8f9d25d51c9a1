/*
 * Placeholder decisions for death and victory. Both IsDecide methods always return false, so they
 * never trigger.
 */
using UnityEngine;

public class DieDecide : BaseCharaterDecision
{
    #region implemented abstract members of BaseCharaterDecision

    public override bool IsDecide()
    {
        return false;
    }

    #endregion
}
public class VictoryDecide : BaseCharaterDecision
{
    #region implemented abstract members of BaseCharaterDecision

    public override bool IsDecide()
    {
        return false;
    }

    #endregion
}
