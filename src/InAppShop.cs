/*
 * In-app purchase manager. In Awake, a persistent singleton registers gem packs, starter packs,
 * special offers and new-hero packs with Unity IAP, prefixing every id with PREFIX_PRODUCT.
 * Callers pass bare ids, and the prefix is added here. ProcessPurchase grants gem packs itself,
 * paying daily packs out day by day through RewardDailyPack, and hands every purchased id to
 * delegateDoneBuyItem. Awake needs DataController.Instance to exist already.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Purchasing;

public class InAppShop : MonoBehaviour, IStoreListener
{
    public static InAppShop instance;

    public delegate void DoneBuyItem(string id);
    public static DoneBuyItem delegateDoneBuyItem;

    private const string PREFIX_PRODUCT = "com.rocket.battle.royal.";
    private const string PATH_GEM_SHOP = "Prefabs/UI/GemShop";

    [SerializeField]
    private List<GemData> listGemData = new List<GemData>();

    private IStoreController storeController;
    private GameObject gemShop;

    private void Awake()
    {
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        InitPurchasing();
    }

    private void InitPurchasing()
    {
        ConfigurationBuilder builder = ConfigurationBuilder.Instance(StandardPurchasingModule.Instance());
        for (int i = 0; i < listGemData.Count; i++)
        {
            // A pack marked isOnlyBuyOnce is registered as non-consumable, so the store treats it
            // as owned once bought; other packs can be bought again.
            builder.AddProduct(PREFIX_PRODUCT + listGemData[i].id, listGemData[i].isOnlyBuyOnce ? ProductType.NonConsumable : ProductType.Consumable);
        }
        List<StarterPackData> listStarterPack = DataController.Instance.shopdataController.listDataStarterPack;
        for (int i = 0; i < listStarterPack.Count; i++)
        {
            builder.AddProduct(PREFIX_PRODUCT + listStarterPack[i].id, ProductType.NonConsumable);
        }
        for (int i = 0; i < StringHelper.listIdSpecialOffer.Length; i++)
        {
            builder.AddProduct(PREFIX_PRODUCT + StringHelper.listIdSpecialOffer[i], ProductType.NonConsumable);
        }
        for (int i = 0; i < StringHelper.listNewHeroPack.Length; i++)
        {
            builder.AddProduct(PREFIX_PRODUCT + StringHelper.listNewHeroPack[i], ProductType.Consumable);
        }
        // Initialization completes asynchronously. Until OnInitialized stores the controller,
        // BuyProduct shows a popup and CheckPrice returns null.
        UnityPurchasing.Initialize(this, builder);
    }

    public void OnInitialized(IStoreController controller, IExtensionProvider extensions)
    {
        storeController = controller;
    }

    public void OnInitializeFailed(InitializationFailureReason error)
    {
        Debug.Log("Store initialize failed: " + error);
    }

    public void BuyProduct(string id)
    {
        if (storeController == null)
        {
            PopUpManager.instance.ShowComfirm("Opp!", "The store is not ready now!");
            return;
        }
        storeController.InitiatePurchase(PREFIX_PRODUCT + id);
    }

    public string CheckPrice(string id)
    {
        if (storeController == null)
        {
            return null;
        }
        Product product = storeController.products.WithID(PREFIX_PRODUCT + id);
        if (product == null || !product.availableToPurchase)
        {
            return null;
        }
        return product.metadata.localizedPriceString;
    }

    public PurchaseProcessingResult ProcessPurchase(PurchaseEventArgs e)
    {
        string productId = e.purchasedProduct.definition.id;
        for (int i = 0; i < listGemData.Count; i++)
        {
            // Only gem packs are rewarded here; other products depend on delegateDoneBuyItem
            // subscribers.
            if (PREFIX_PRODUCT + listGemData[i].id == productId)
            {
                RewardGemData(listGemData[i]);
            }
        }
        if (delegateDoneBuyItem != null)
        {
            // Subscribers receive the full prefixed product id, not the bare id.
            delegateDoneBuyItem(productId);
        }
        // Complete tells the store the purchase is finished, so it is not delivered again.
        return PurchaseProcessingResult.Complete;
    }

    public void OnPurchaseFailed(Product product, PurchaseFailureReason failureReason)
    {
        PopUpManager.instance.ShowComfirm("Opp!", "Purchase failed: " + failureReason);
    }

    private void RewardGemData(GemData data)
    {
        // The daily-quest counter goes up by one whether or not the pack is daily.
        if (data.isRewardAtDailyQuest)
        {
            DataController.Instance.userController.AddQuantityItem((int)data.typeAddDailyQuest, 1);
        }
        if (data.isDaily)
        {
            // The start day is recorded with the pack count from before this purchase is added,
            // then the first day's reward is paid through RewardDailyPack.
            GameMannager.SetStartDayActiveDailyPack(data.id, GameMannager.GetAmountDailyPack(data.id));
            GameMannager.AddNewDailyPack(data.id, 1);
            RewardDailyPack();
            return;
        }
        DataController.Instance.userController.AddGem(data.amountGem);
        DataController.Instance.userController.AddStamina(data.amountStamina);
        PopUpManager.instance.ShowComfirm("Congratulation!", "Thanks for your purchasing");
    }

    public void RewardDailyPack()
    {
        ProfileUserController user = DataController.Instance.userController;
        for (int i = 0; i < listGemData.Count; i++)
        {
            GemData data = listGemData[i];
            if (!data.isDaily || GameMannager.GetAmountDailyPack(data.id) <= 0)
            {
                continue;
            }
            // The amount is read again after the validity check instead of reusing the value
            // passed to it.
            GameMannager.CheckValidateOfDailyPack(data.id, GameMannager.GetAmountDailyPack(data.id), data.dailyDay);
            int amount = GameMannager.GetAmountDailyPack(data.id);
            // IsThisDayRewarded and SetRewardedDay limit payment to once per day per pack.
            if (amount <= 0 || GameMannager.IsThisDayRewarded(data.id))
            {
                continue;
            }
            // Rewards scale with how many of this pack are active: 50 gems per pack with 2 packs
            // pays 100.
            user.AddGem(data.amountGem * amount);
            user.AddStamina(data.amountStamina * amount);
            GameMannager.SetRewardedDay(data.id);
            PopUpManager.instance.ShowComfirm("Daily pack", string.Format("You get {0} gems and {1} stamina today", data.amountGem * amount, data.amountStamina * amount));
        }
    }

    public void OpenShop()
    {
        // The shop view is built only once, and prices are filled in at that moment, so an item
        // whose price was null then stays without one.
        if (gemShop == null)
        {
            gemShop = Instantiate(Resources.Load<GameObject>(PATH_GEM_SHOP));
            InAppView inAppView = gemShop.GetComponent<InAppView>();
            for (int i = 0; i < listGemData.Count; i++)
            {
                inAppView.InitItems(listGemData[i]);
                string price = CheckPrice(listGemData[i].id);
                if (price != null)
                {
                    // Price slot i matches the i-th item added by InitItems.
                    inAppView.InitPrice(i, price);
                }
            }
        }
        gemShop.SetActive(true);
    }
}
