/*
 * Base for lobby badges. On Start it asks the subclass whether a notice is due, then calls
 * ShowNotification if so and WaitForShow otherwise.
 */
using UnityEngine;

public class LobbyNotification : MonoBehaviour
{
    private void Start()
    {
        if(!IsAllowNotice())
            WaitForShow();
        else
            ShowNotification();
    }

    public virtual bool IsAllowNotice()
    {
        return false;
    }

    public virtual void ShowNotification()
    {
    }

    public virtual void WaitForShow()
    {
    }
}
