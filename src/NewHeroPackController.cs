/*
 * Grants hero pack contents after an in-app purchase. While enabled, it listens to the shop's
 * purchase event. For each pack name in StringHelper.listNewHeroPack whose product id matches, it
 * adds that pack's gem bonus and a newHeroCard amount.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class NewHeroPackController : MonoBehaviour
{
    public IDCards newHeroCard;

    [SerializeField]
    private NewPackData[] listPacks;

    private void OnEnable()
    {
        InAppShop.delegateDoneBuyItem += OnBoughtItem;
    }

    private void OnDisable()
    {
        InAppShop.delegateDoneBuyItem -= OnBoughtItem;
    }

    private void BuyItem(string id)
    {
        InAppShop.instance.BuyProduct(id);
    }

    private void OnBoughtItem(string id)
    {
        string[] infoSplit = StringHelper.listNewHeroPack;
        for(int i = 0; i < infoSplit.Length; i++)
        {
            if (string.Equals(id, string.Format("com.rocket.battle.royal.{0}", infoSplit[i]), StringComparison.Ordinal))
            {
                // Pack names and listPacks are matched by index, so listPacks needs an entry for
                // each name.
                var data = listPacks[i];
                PlayerPrefManager.AddQuantity(10, data.gemBonus);
                DataController.Instance.userController.AddGem(data.gemBonus);
                DataController.Instance.userController.AddQuantityItem((int)newHeroCard, data.cardAmount);
            }
        }
    }
}
