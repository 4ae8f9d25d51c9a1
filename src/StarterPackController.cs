/*
 * Drives the starter pack screen: tracks which pack is on show, fills StarterPackView from its
 * StarterPackData, and grants the pack's contents when a store purchase completes. Navigation,
 * toggle and buy events come from EventMainMenuManager delegates subscribed in Start, and purchase
 * results come from InAppShop only while the component is enabled. Every change of pack goes
 * through SwitchPack, which also rebuilds the bonus item list that a later purchase grants.
 */
using System.Collections.Generic;
using UnityEngine;

public class StarterPackController : MonoBehaviour
{
    private List<StarterPackData> listData;
    private StarterPackView startView;
    private int indexCurrentPack = 0;
    private DataController dataController;

    [SerializeField]
    private Canvas canvas;

    /// <summary>
    /// Holds the combo items of the pack last shown; SetDataItemBonus refills it and
    /// OnBuyStarterPack grants from it.
    /// </summary>
    private List<IdItem> listDataCombo = new List<IdItem>();

    void Start ()
    {
        startView = GetComponent<StarterPackView>();
        canvas.worldCamera = Camera.main;
        listData = DataController.Instance.shopdataController.listDataStarterPack;
        dataController = DataController.Instance;
        EventMainMenuManager.instance.delegateStarterPackNext += OnClickNext;
        EventMainMenuManager.instance.delegateStarterPackPrev += OnClickPrev;
        EventMainMenuManager.instance.delegateStarterBuy += OnClickingBuyStarterPack;
        EventMainMenuManager.instance.delegateStarterPackChangeToggle += ChangeToIndex;
        SwitchPack();
	}
    void OnEnable()
    {
        InAppShop.delegateDoneBuyItem += OnBuyStarterPack;
    }

    void OnDisable()
    {
        InAppShop.delegateDoneBuyItem -= OnBuyStarterPack;
    }

    void SwitchPack()
    {
        StarterPackData data = listData[indexCurrentPack];
        SetDataItemBonus(data);
        SetDataCardBonus(data);
        SetDataCoinBonus(data);
        SetDataGemCost(data);
        SetPackageName(data);
        SetDecription(data);
        SetBoughtPack(data.id);
        ChangePackShow(indexCurrentPack);
    }
    /// <summary>
    /// The index comes straight from a view toggle and must lie within listData.
    /// </summary>
    void ChangeToIndex(int index)
    {
        indexCurrentPack = index;
        SwitchPack();
    }

    /// <summary>
    /// Wraps to the first pack: with three packs, index 2 becomes 3 and then 0.
    /// </summary>
    void OnClickNext()
    {
        indexCurrentPack++;
        if (indexCurrentPack == listData.Count)
            indexCurrentPack = 0;
        SwitchPack();
    }
    /// <summary>
    /// Wraps to the last pack: with three packs, index 0 becomes -1 and then 2.
    /// </summary>
    void OnClickPrev()
    {
        indexCurrentPack--;
        if (indexCurrentPack < 0)
            indexCurrentPack += listData.Count;
        SwitchPack();
    }
    void ChangePackShow(int currentPack)
    {
        startView.ShowDataPackIndex(currentPack);
    }

    void SetDecription(StarterPackData data)
    {
        startView.ShowDescription(data.description);
    }

    /// <summary>
    /// Turns the gifted hero into its list position, for example Archer to 0, then shows that
    /// hero's icon with the card count.
    /// </summary>
    void SetDataCardBonus(StarterPackData data)
    {
        int index = DataConfig.HASH_ID_HEORES[(int)data.heroCardGift];
        Sprite sprAvatarSprite = dataController.dataResource.listIconHeroes[index];
        startView.ShowAvatar(sprAvatarSprite, data.amountCard);
    }

    void OnClickingBuyStarterPack()
    {
        StarterPackData data = listData[indexCurrentPack];
        InAppShop.instance.BuyProduct(data.id);
    }

    /// <summary>
    /// Finds the pack whose id, with the store package prefix added, equals the purchased product
    /// id. It then grants one of each combo item, the card amount converted from a hero ID to a
    /// card ID, and the coins, marks the pack bought and refreshes the view.
    /// </summary>
    void OnBuyStarterPack(string id)
    {
        for (int i = 0; i < listData.Count; i++)
        {
            if (string.Equals(id, string.Format("com.rocket.battle.royal.{0}", listData[i].id), System.StringComparison.Ordinal))
            {
                StarterPackData theData = listData[i];
                int idCard = (int)theData.heroCardGift;
                ProfileUserController userData = dataController.userController;
                for(int ic = 0; ic <listDataCombo.Count; ic++)
                {
                    userData.AddQuantityItem((int)listDataCombo[ic], 1);
                }
                int idPacket = dataController.IdHeroToIdCard(idCard);
                userData.AddQuantityItem(idPacket, theData.amountCard);
                userData.AddCoin(theData.coinAmount);
                PopUpManager.instance.ShowComfirm("Congratulation!!", "Thanks for your purchasing", null);
                GameMannager.SetBoughtStarterPack(theData.id);
                SwitchPack();
                Analytics.LogBuyItem(string.Format("StarterPackBought{0}",(IDHeroes)idCard));
            }
        }
    }

    void SetDataCoinBonus(StarterPackData data)
    {

        startView.ShowCoinBonus(data.coinAmount);
    }

    /// <summary>
    /// Shows the store's price string for the pack ID rather than the gemCost field.
    /// </summary>
    void SetDataGemCost(StarterPackData data)
    {
        
        startView.ShowGemCost(InAppShop.instance.CheckPrice(data.id));
    }

    void SetBoughtPack(string id)
    {
        bool isBought = GameMannager.GetBoughtStarterPack(id);
        startView.SetBought(isBought);
    }

    void SetPackageName(StarterPackData data)
    {
        startView.ShowPackageName(data.nameOfPack);
    }

    /// <summary>
    /// Collects every item from the hero's first starStart combo sets; with starStart 3 and six
    /// items per combo this yields 18 items. The hero's listComboItem must hold at least starStart
    /// entries.
    /// </summary>
    void SetDataItemBonus(StarterPackData data)
    {
        int index = DataConfig.HASH_ID_HEORES[(int)data.heroCardGift];
        List<ShopdataComboItem> listCombo = dataController.shopdataController.listDataHeroes[index].listComboItem;
        listDataCombo.Clear();
        for (int i = 0; i < data.starStart; i++)
        {
            ShopdataComboItem itemCombo = listCombo[i];
            for (int ic = 0; ic < itemCombo.listItem.Length; ic++)
            {
                listDataCombo.Add(itemCombo.listItem[ic]);
            }
        }

        startView.ShowListItemBonus(listDataCombo);
    }
}
