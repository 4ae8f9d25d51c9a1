/*
 * Runs the special-offer popup. It shows one offer from the shop's special-offer list, chosen by
 * an index kept in PlayerPrefs, while a CounterRegen set up with a 24-hour span is handed SwapPack
 * to switch to a random unbought pack. Bought state is stored per pack in PlayerPrefs. When
 * InAppShop reports a purchase matching a special-offer id, BuyAPack grants the heroes or cards.
 * The popup hides itself once every pack is bought.
 */
using System;
using System.Collections;
using UnityEngine;

public class SpecialOffController : MonoBehaviour
{
    SpecialOfferData[] listSpecialData = null;
    SpecialOfferView specialView = null;
    CounterRegen counterRegen = null;
    ProfileUserController userData = null;
    bool isInited = false;
    int Index
    {
        // A missing key reads as 0, so the first offer is shown by default. Setting the index also
        // notifies delegateChangeIndex listeners.
        get { return PlayerPrefs.GetInt("SpecialOfferIndex"); }
        set {
            PlayerPrefs.SetInt("SpecialOfferIndex", value);
            if (delegateChangeIndex != null)
            {
                delegateChangeIndex();
            }
        } 
    }

    public delegate void OnChangeIndex();
    public static OnChangeIndex delegateChangeIndex;
    void Start()
    {
        Init();
    }
    private TimeSpan spanTimeCounter = new TimeSpan(24, 0, 0);
    private void Init()
    {
        listSpecialData = DataController.Instance.shopdataController.listSpecialsData;
        userData = DataController.Instance.userController;
        specialView = GetComponent<SpecialOfferView>();
        specialView.InitData(this);
        SetShowOffer(Index);
        // SwapPack is the counter's callback. When PlayerPrefs holds no value under the counter's
        // name, ResetTimeSpan is called before the countdown display is hooked up.
        counterRegen = CounterRegen.CreateACounter("SpecialOfferCounterTime", spanTimeCounter, SwapPack, null);
        if (!PlayerPrefs.HasKey("SpecialOfferCounterTime"))
        {
            counterRegen.ResetTimeSpan();
        }
        counterRegen.CreateShowTime(ShowTimeCD);
        isInited = true;
        if (IsAllPackBought())
        {
            gameObject.SetActive(false);
        }
        InAppShop.delegateDoneBuyItem += ReceiveBuyPack;
    }


    private void OnEnable()
    {
        // On the first activation Unity calls OnEnable before Start, so the subscription then
        // happens in Init. Later activations subscribe here, paired with the unsubscribe in
        // OnDisable.
        if (!isInited)
        {
            return;
        }
        if (IsAllPackBought())
        {
            this.gameObject.SetActive(false);
        }
        SetShowOffer(Index);
        InAppShop.delegateDoneBuyItem += ReceiveBuyPack;
    }

    private void OnDisable()
    {
        InAppShop.delegateDoneBuyItem -= ReceiveBuyPack;
    }


    /// <summary>
    /// Tham số truyền vào do hàm CounterRegen build delegate base on my type explicitly
    /// </summary>
    private void ShowTimeCD(TimeSpan span)
    {
        // Example: 1 h 5 min 9 s shows as "01:05:09 Until Free".
        specialView.ShowTimeCD(string.Format("{0:00}:{1:00}:{2:00} Until Free", span.Hours, span.Minutes, span.Seconds));
    }

    /// <summary>
    /// Tham số truyền vào do hàm CounterRegen build delegate base on my type explicitly
    /// </summary>
    private void SwapPack(int amount)
    {
        // Stores positions in listSpecialData rather than idPack values, since Index addresses
        // that list.
        System.Collections.Generic.List<int> idUnBoughtPack = new System.Collections.Generic.List<int>();
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            if (IsPackBought(listSpecialData[i].idPack))
            {
                continue;
            }
            idUnBoughtPack.Add(i);
        }
        // With every pack bought, Index keeps its old value.
        if (idUnBoughtPack.Count == 0)
        {
            return;
        }
        // Range excludes its upper bound for ints, so each unbought pack is equally likely.
        int indexRand = UnityEngine.Random.Range(0, idUnBoughtPack.Count);
        Index = idUnBoughtPack[indexRand];
        SetShowOffer(Index);
    }

    public static bool IsPackBought(int id)
    {
        // Defaults to 0, so a pack counts as bought only after SetBoughtPack has stored 1.
        return PlayerPrefs.GetInt(string.Format("SpecialOfferStatusPack{0}",id),0) == 1;
    }

    private void SetBoughtPack(int id)
    {
        PlayerPrefs.SetInt(string.Format("SpecialOfferStatusPack{0}", id), 1);
    }

    private bool IsAllPackBought()
    {
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            if (!IsPackBought(listSpecialData[i].idPack))
            {
                return false;
            }
        }
        return true;
    }

    private void SetShowOffer(int index)
    {
        StartCoroutine(IShowOffer(index));
    }

    private IEnumerator IShowOffer(int index)
    {
        yield return Yielders.Get(0.4f);
        SpecialOfferData data = listSpecialData[index];
        // The store's price is preferred, and a null result falls back to the offer's local price.
        // The offer list and StringHelper.listIdSpecialOffer are read at the same index.
        string price = InAppShop.instance.CheckPrice(StringHelper.listIdSpecialOffer[index]);
        if (price == null)
        {
            price = data.localPrice;
        }
        specialView.ShowOffer(index, data.is3in1, price);
    }

    public void RequestBuyProduct()
    {
        InAppShop.instance.BuyProduct(StringHelper.listIdSpecialOffer[Index]);
    }

    private void ReceiveBuyPack(string id)
    {
        Debug.Log(id);
        for (int i = 0; i < listSpecialData.Length; i++)
        {
            // A match on any special-offer product id triggers BuyAPack, which grants the pack at
            // the stored Index rather than at the matched position.
            if (!string.Equals(id, string.Format("com.rocket.battle.royal.{0}",StringHelper.listIdSpecialOffer[i]),System.StringComparison.Ordinal))
            {
                continue;
            }
            BuyAPack();
            return;
        }
    }

    public void BuyAPack()
    {
        SpecialOfferData data = listSpecialData[Index];
        SetBoughtPack(data.idPack);
        PopUpManager.instance.ShowComfirm("Congra", "Thanks for purchased", null);
        foreach (var item in data.listIdHeroes)
        {
            int heroIndex = (int)item;
            // A hero already unlocked turns into 30 cards of that hero. A new hero is added at its
            // card's starting rarity, and that rarity is also registered as a troop rarity.
            if (userData.IsThisHeroUnlocked(heroIndex))
            {
                int idCard = DataController.Instance.IdHeroToIdCard(heroIndex);
                userData.AddQuantityItem(idCard, 30);
            }
            else
            {
                var rarity = DataController.Instance.shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[heroIndex]].theStartRarity;
                userData.AddNewTroopRarity(rarity, true);
                userData.AddNewHero(new HeroesInventory(heroIndex, (int)rarity));
            }
        }
        // Picks the next unbought offer before the popup hides itself.
        SwapPack(1);
        this.gameObject.SetActive(false);
    }

    public void OnToggleTodayChange(bool isOn)
    {
        PlayerPrefs.SetInt("SpecialShowToday", isOn ? 1 : 0);
    }

    public static bool AllowShowToday()
    {
        // A missing key reads as 0, so showing is allowed until the toggle stores 1.
        return PlayerPrefs.GetInt("SpecialShowToday") == 0;
    }
}
