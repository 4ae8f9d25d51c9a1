/*
 * Lights a lobby badge when there is a new hero, or a tower upgrade, hero level-up, item equip or
 * evolve is available. The checks stop at the first true result.
 */
using UnityEngine;

public class BuildUpNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;

    public override bool IsAllowNotice()
    {
        if (GameMannager.IsHasNewHero)
        {
            return true;
        }

        if (GameMannager.IsAnyTowerAvaiToUpgrade())
        {
            return true;
        }
        if (GameMannager.IsAnyHeroesAvaiToLevelUp())
        {
            return true;
        }

        if (GameMannager.IsAnyHeroesAvaiToEquipItem())
        {
            return true;
        }

        if (GameMannager.IsAnyHeroesAvaiToElvolve())
        {
            return true;
        }
        return false;
    }

    public override void ShowNotification()
    {
        noticeObject.SetActive(true);
    }
}
