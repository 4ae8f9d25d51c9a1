/*
 * Decides whether the lobby shows a tower badge. It allows a notice only when some tower can be
 * upgraded. Showing enables the badge and then runs the base display, and clicking this object's
 * button hides the badge again.
 */
using UnityEngine;
using UnityEngine.UI;

public class TowerUpNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OffNotifi);
    }

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsAnyTowerAvaiToUpgrade())
        {
            return true;
        }
        return false;
    }

    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
        base.ShowNotification();
    }

    void OffNotifi()
    {
        noticeObject.SetActive(false);
    }
}
