/*
 * Decides whether the lobby shows a hero badge. It allows a notice when there is a new hero, or
 * when any hero can level up, equip an item or evolve. The checks run in that order and stop at
 * the first true one. Showing the notice only enables the badge object.
 */
using UnityEngine;

public class HeroesUpgradeNotice : LobbyNotification
{
    [SerializeField]
    private GameObject noticeObject;
    public override bool IsAllowNotice()
    {
        if (GameMannager.IsHasNewHero)
        {
            return true;
        }
        else if (GameMannager.IsAnyHeroesAvaiToLevelUp())
        {
            return true;
        }
        else if (GameMannager.IsAnyHeroesAvaiToEquipItem())
        {
            return true;
        }
        else if (GameMannager.IsAnyHeroesAvaiToElvolve())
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
