/*
 * Runs one exchange panel that trades gems for a fixed amount of coin or stamina. Awake claims the
 * static instance and loads price tables, daily limit tables and the two icons from shop and
 * resource data. ShowExchange stores the chosen exchange type and its current gem price in fields,
 * and the button's ClickedExchange charges that stored price. Prices are indexed by today's
 * exchange counters and limits by the user's pass level. Once an index passes a table's end, the
 * code uses a fixed fallback price or the table's last limit.
 */
using QuasaNex;
using UnityEngine;
using UnityEngine.UI;

public class ExchangeManager : MonoBehaviour
{
    /// <summary>
    /// Set by the first Awake to run; any later copy destroys its own game object.
    /// </summary>
    public static ExchangeManager instance;

    /// <summary>
    /// Gem price per exchange, indexed by how many coin exchanges were made today; the stamina
    /// price table below works the same way.
    /// </summary>
    private int[] gemToCoinAmout;
    private int[] gemToStaminaAmount;
    /// <summary>
    /// Daily exchange limits, indexed by the user's UpgradePassLevel quantity.
    /// </summary>
    private int[] coinExchangeTime;
    private int[] staminaExchangeTime;

    public int ExchangeCoinTime
    {
        get
        {
            // Clamps the index to the last entry: with a 3-entry table and pass level 5, the limit
            // is entry 2.
            if (DataController.Instance.userController.GetQuantityItem((int)UserData.UpgradePassLevel) >= coinExchangeTime.Length)
            {
                return coinExchangeTime[coinExchangeTime.Length - 1];
            }
            return coinExchangeTime[DataController.Instance.userController.GetQuantityItem((int)UserData.UpgradePassLevel)];
        }

    }
    public int ExchangeStaminaTime
    {
        get
        {
            if(DataController.Instance.userController.GetQuantityItem((int)UserData.UpgradePassLevel) >= staminaExchangeTime.Length)
            {
                return staminaExchangeTime[staminaExchangeTime.Length - 1];
            }    
            return staminaExchangeTime[DataController.Instance.userController.GetQuantityItem((int)UserData.UpgradePassLevel)];
        }    

    }


    [SerializeField]
    private GameObject exchangeObject;
    [SerializeField]
    private Text content;
    [SerializeField]
    private Text todayExchange;
    [SerializeField]
    private Text gemShow;
    [SerializeField]
    private Text exchangeValueShow;

    [SerializeField]
    private Image _unitImage;

    private Sprite coinImg;
    private Sprite staminaImg;

    const int StaminaValue = 120;
    const int CoinBase = 2500;
    /// <summary>
    /// Price worked out by the latest ShowExchange and charged by ClickedExchange, so the panel
    /// must be shown before the button is used.
    /// </summary>
    private int gemCost;


    private UnitExchange _typeExChange;

    [SerializeField]
    private Button clickButton;


    private void Awake()
    {
        if (instance == null)
        {
            instance = this;
        }
        else if (instance != this)
        {
            Destroy(gameObject);
        }
        Init();
    }

    private void Init()
    {
        var dataOfShop = DataController.Instance.shopdataController;
        gemToCoinAmout = dataOfShop.listDataExchange[0].exchangeBoard;
        gemToStaminaAmount = dataOfShop.listDataExchange[1].exchangeBoard;
        coinExchangeTime = dataOfShop.listDataExchange[4].exchangeBoard;
        staminaExchangeTime = dataOfShop.listDataExchange[5].exchangeBoard;


        var dataResources = DataController.Instance.dataResource;
        coinImg = dataResources.listSpriteBaseData[(int)BaseDataResourceId.Coin];
        staminaImg = dataResources.listSpriteBaseData[(int)BaseDataResourceId.Stamina];


        // The listener acts on whatever type and price the most recent ShowExchange left in the
        // fields.
        clickButton.onClick.AddListener(ClickedExchange);

    }




    public void ShowExchange(UnitExchange _unit)
    {
     
        _typeExChange = _unit;
        exchangeObject.SetActive(true);
        switch (_typeExChange)
        {
            case UnitExchange.Coin:
                _unitImage.sprite = coinImg;
                var currentCoinExChange = DataController.Instance.userController.GetQuantityItem((int)UserData.PurchaseCoinCount);
                // Past the end of the price table the cost falls back to 10 gems; with 4 entries
                // and 2 exchanges done today, the cost is entry 2.
                if (currentCoinExChange >= gemToCoinAmout.Length)
                {
                    gemCost = 10;
                }
                else
                {
                    gemCost = gemToCoinAmout[currentCoinExChange];
                }
                content.text = string.Format(StringHelper.EXCHANGE_STRING, gemCost, coinReceive);
                todayExchange.text = "Today's Exchange : infinity";
                gemShow.text = gemCost.ToString();
                exchangeValueShow.text = coinReceive.ToString();
                break;

            case UnitExchange.Stamina:
                _unitImage.sprite = staminaImg;
                var currentStaminaExchange = DataController.Instance.userController.GetQuantityItem((int)UserData.PurchseStaminaCount);
                if (currentStaminaExchange >= gemToStaminaAmount.Length)
                {
                    gemCost = 200;
                }
                else
                {
                    gemCost = gemToStaminaAmount[currentStaminaExchange];
                }
                content.text = string.Format(StringHelper.EXCHANGE_STRING, gemCost, staminaReceive);

                todayExchange.text = "Today's Exchange : infinity";
                gemShow.text = gemCost.ToString();
                exchangeValueShow.text = staminaReceive.ToString();
                break;
        }
        // Resizes the image to the pixel size of the sprite just assigned.
        _unitImage.SetNativeSize();

    }


     /// <summary>
     /// Fixed reward per exchange, not scaled by the price or the count; coinReceive below works
     /// the same way.
     /// </summary>
     int staminaReceive
    {
        get
        { 
            return StaminaValue;
        }
    }

    int coinReceive
    {
        get{

            return CoinBase;
        }
    }

    public void ClickedExchange()
    {
        // The gem check runs before the daily-limit check, so a user short of gems is offered a
        // gem purchase even if the limit is also reached.
        if(DataController.Instance.userController.gem < gemCost)
        {
            PopUpManager.instance.AskForBuyGem();
            return;
        }
        switch (_typeExChange)
        {
            case UnitExchange.Coin:
                // Today's coin exchange count is compared with the limit for the current pass
                // level; reaching the limit cancels without charging.
                if(DataController.Instance.userController.GetQuantityItem((int)(UserData.PurchaseCoinCount)) >= ExchangeCoinTime)
                {
                    PopUpManager.instance.ShowComfirm("Out Of exchange !!", "you're out of Exchange time");
                    return;
                }
                DataController.Instance.userController.AddCoin(coinReceive);
                DataController.Instance.userController.AddQuantityItem((int)UserData.PurchaseCoinCount, 1);
                ScoreBubble.Bubbling(string.Format("{0} + {1}", "Coin", coinReceive), this.transform.position, 3);
                break;

            case UnitExchange.Stamina:
                if (DataController.Instance.userController.GetQuantityItem((int)UserData.PurchseStaminaCount) >= ExchangeStaminaTime)
                {
                    PopUpManager.instance.ShowComfirm("Out Of exchange !!", "you're out of Exchange time");
                    return;
                }
                DataController.Instance.userController.AddStamina(staminaReceive);
                DataController.Instance.userController.AddQuantityItem((int)ItemID.StaminaRecover, 1);
                ScoreBubble.Bubbling(string.Format("{0} + {1}", "Stamina", staminaReceive), this.transform.position, 2);
                break;

        }
        // Gems are taken only after a branch has given its reward; each early return above leaves
        // the balance untouched.
        DataController.Instance.userController.AddGem(-gemCost);

        // Re-running ShowExchange refreshes the panel text and recomputes gemCost from the updated
        // counters for the next click.
        ShowExchange(_typeExChange);
    }
}
