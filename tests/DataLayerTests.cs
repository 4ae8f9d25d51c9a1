using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class DataLayerTests
{
    private static DataController NewDataController()
    {
        EngineLoop.Reset();
        PlayerPrefs.DeleteAll();
        return new GameObject("DataController").AddComponent<DataController>();
    }

    private static void AssertIds<T>(Dictionary<int, int> map, List<T> list) where T : AbstractItemShop
    {
        foreach (KeyValuePair<int, int> pair in map)
        {
            Assert.Equal(pair.Key, list[pair.Value].id);
        }
    }

    [Fact]
    public void ShippedDataHasAnEntryForEveryMappedIndex()
    {
        DataController data = NewDataController();
        ShopDataController shop = data.shopdataController;
        AssertIds(DataConfig.HASH_ID_HEORES, shop.listDataHeroes);
        AssertIds(DataConfig.HASH_ID_CARDS, shop.listDataCards);
        AssertIds(DataConfig.HASH_ID_ITEMS, shop.listDataItems);
        AssertIds(DataConfig.HASH_ID_TOWER_UPGRADE, shop.listTowerUpgrade);
        foreach (KeyValuePair<int, int> pair in DataConfig.HASH_ID_HEORES)
        {
            Assert.NotNull(data.dataResource.listAniCharacter[pair.Value]);
            Assert.NotNull(data.dataResource.listDataSkeletonHero[pair.Value]);
            Assert.NotNull(data.GetAvatarHeroesByIDHeroes(pair.Key));
        }
        foreach (int idItem in DataConfig.HASH_ID_ITEMS.Keys)
        {
            Assert.NotNull(data.GetItemAvatar(idItem));
        }
        foreach (int idBase in DataConfig.HASH_ID_BASE_DATA.Keys)
        {
            Assert.NotNull(data.GetBaseItemAvatar(idBase));
        }
        Assert.Equal(6, data.userController.listHeroes.Count);
        Assert.DoesNotContain(IDHeroes.NONE, data.userController.GetCurrentHeroDeck().crew);
    }

    [Fact]
    public void EvolveSpendsPiecesAndDeckIsSaved()
    {
        ProfileUserController user = NewDataController().userController;
        int idHero = (int)IDHeroes.Hit;
        int idCard = DataController.Instance.IdHeroToIdCard(idHero);
        user.AddQuantityItem(idCard, 25);
        user.EvolveCharacter(idHero, 20);
        Assert.Equal(5, user.GetQuantityItem(idCard));
        Assert.Equal(2, user.GetHeroInventory(idHero).levelRarity);

        user.CurrentGroup = 1;
        user.GetCurrentHeroDeck().crew[0] = IDHeroes.Hit;
        user.SaveDataGroupCard();
        ProfileUserController reloaded = new ProfileUserController(DataController.Instance.shopdataController);
        reloaded.CurrentGroup = 1;
        Assert.Equal(IDHeroes.Hit, reloaded.GetCurrentHeroDeck().crew[0]);
        Assert.Equal(2, reloaded.GetHeroInventory(idHero).levelRarity);
    }
}
