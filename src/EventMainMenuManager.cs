/*
 * Relays main-menu UI events to whatever code listens for them. Widgets call the public On*,
 * Clicked* and Update* methods, and each one passes its arguments unchanged to one matching public
 * delegate field. Listeners subscribe by adding handlers to those fields. An event raised while
 * its field is null is dropped without error. Callers need the manager's Awake to have run first,
 * because that is where the static instance gets set.
 */
using UnityEngine;

public class EventMainMenuManager : MonoBehaviour {
    /// <summary>
    /// Stays null until some manager's Awake runs, so a call such as
    /// EventMainMenuManager.instance.OnClickedLevel(id) made earlier throws NullReferenceException.
    /// </summary>
    public static EventMainMenuManager instance;
    public delegate void DelegateWithOneInt(int parameter);
    /// <summary>
    /// These are multicast delegates: add handlers with += and remove them with -=, because plain
    /// assignment replaces every handler already attached. A handler that throws stops the handlers
    /// after it from running.
    /// </summary>
    public DelegateWithOneInt delegateClickedChapter, delegateClickedLevel, delegateClickedCollectDaily, delegateSetCurrentIdLevel, delegateCheckRefreshChest, delegateCompleteDailyQuest, delegateOnDailyElementClickWatchVideo, delegateCompleteProcessQuest, delegateClickChangeDeck, delegateClickChangeSkill, delegateStarterPackChangeToggle;
    public delegate void delegateOpenChest(int time, typeOfChest chestType);
    public delegateOpenChest delegateOnOpenChest;
    public delegate void DelegateWithNoParameter();

    public DelegateWithNoParameter delegateOnLevelSelectClickNext, delegateOnLevelSelectClickPrev, delegateOnClickedLevelCampaign, delegateOnClickMarket, delegateOnClickOpenChest, delegateOnClickedMarketUpdate, delegateOnClickedReadyBtn, delegateOnClickedPlayBtn, delegateOnUpdateChestButton, delegateStarterPackNext, delegateStarterPackPrev, delegateStarterBuy, delegateOnClickGoToStarterPack, delegateOnClickGoToDailyQuest, delegateOnClickGoToProcessQuest, delegateOnClickRaidButton;
    public delegate void DelegateWithOneBool(bool isBool);
    public DelegateWithOneBool delegateOnClickToggleNormal, delegateOnClickToggleElite;
    public delegate void DelegateBuyItem(CoinOrGem unitSell, int amount, int idItem, int index);
    public DelegateBuyItem delegateBuyItem;


    /// <summary>
    /// Overwrites any earlier value, so if several managers exist, the last one awakened receives
    /// every event raised through the static field.
    /// </summary>
    void Awake() {
        instance = this;
    }
    /// <summary>
    /// Every forwarding method follows the same pattern: it checks its field for null, then invokes
    /// it. When nothing is subscribed, the call does nothing and returns.
    /// </summary>
    public void OnClickRaidButton()
    {
        if(delegateOnClickRaidButton != null)
        {

            delegateOnClickRaidButton();
        }
    }
    public void OnClickedChapter(int id) {
        if (delegateClickedChapter != null) {
            delegateClickedChapter(id);

        }
     
    }
        public void OnClickedLevel(int id) {
        if (delegateClickedLevel != null) {
            delegateClickedLevel(id);

        }
    }
        public void OnOpenChest(int time, typeOfChest typeChest)
        {
            if (delegateOnOpenChest != null)
            {
                delegateOnOpenChest(time, typeChest);
            }
        }
        public void OnChangeDeck(int index) {
            if (delegateClickChangeDeck != null) {
                delegateClickChangeDeck(index);
            }
        }
        public void OnChangeSkill(int index) {
            if (delegateClickChangeSkill != null) {
                delegateClickChangeSkill(index);
            }
        }
        public void OnLevelSelectClickNext() {
            if (delegateOnLevelSelectClickNext != null) {
                delegateOnLevelSelectClickNext();
            }
        }
        public void OnStarterPackNext() {
            if (delegateStarterPackNext != null) {
                delegateStarterPackNext();
            }
        }
        public void OnClickCompleteDailyQuest(int index) {
            if (delegateCompleteDailyQuest != null) {
                delegateCompleteDailyQuest(index);
            }
        }
        public void OnClickWatchVideoFromDailyElement(int index)
        {
            if (delegateOnDailyElementClickWatchVideo != null) {
                delegateOnDailyElementClickWatchVideo(index);
            }
         }
        /// <summary>
        /// Raises delegateCompleteProcessQuest, not delegateCompleteDailyQuest, so the two quest
        /// kinds reach separate subscribers.
        /// </summary>
        public void OnClickProcessDailyQuest(int index) {
            if (delegateCompleteProcessQuest != null) {
                delegateCompleteProcessQuest(index);
            }
        }
        public void OnStarterPackBuy() {
            if (delegateStarterBuy != null) {
                delegateStarterBuy();
            }
        }
        public void OnStarterPackPrev() {
            if (delegateStarterPackPrev != null) {
                delegateStarterPackPrev();
            }
        }
        public void OnLevelSelectClickPrev() {
            if (delegateOnLevelSelectClickPrev != null) {
                delegateOnLevelSelectClickPrev();
            }
        }
    public void OnClickedDailyButton(int indexDay) {
        if (delegateClickedCollectDaily != null) {
            delegateClickedCollectDaily(indexDay);

        }
    }
        public void OnClickLevelCampaign() {
            if (delegateOnClickedLevelCampaign != null) {
                delegateOnClickedLevelCampaign();
            }
        }
        public void OnClickMarket() {
            if (delegateOnClickMarket != null) {
                delegateOnClickMarket();
            }
        }
        public void OnClickOpenChest() {
            if (delegateOnClickOpenChest != null) {
                delegateOnClickOpenChest();
            }
        }
        public void OnClickGoToStarterPack() {
            if (delegateOnClickGoToStarterPack != null) {
                delegateOnClickGoToStarterPack();
            }
        }
        public void OnClickGoToDailyQuest() {
            if (delegateOnClickGoToDailyQuest != null) {
                delegateOnClickGoToDailyQuest();
            }
        }
        public void OnClickGoToProcessQuest() {
            if (delegateOnClickGoToProcessQuest != null) {
                delegateOnClickGoToProcessQuest();
            }
        }
        public void OnClickMarketUpdate() {
            if (delegateOnClickedMarketUpdate != null) {
                delegateOnClickedMarketUpdate();
            }
        }
        /// <summary>
        /// Passes the price unit, amount, item id and slot index to delegateBuyItem in the same
        /// order. No value is checked here.
        /// </summary>
        public void OnClickBuyItem(CoinOrGem unitSell, int amount, int idItem, int index) {
            if (delegateBuyItem != null) {
                delegateBuyItem(unitSell, amount, idItem, index);
            }
        }
        public void OnClickReadyBtn() {
            if (delegateOnClickedReadyBtn != null) {
                delegateOnClickedReadyBtn();
            }
            
        }
    
        /// <summary>
        /// Kept separate from OnClickReadyBtn, and each raises its own delegate. LevelReadyView's
        /// start button calls this one.
        /// </summary>
        public void OnClickPlayBtn() {
            if (delegateOnClickedPlayBtn != null) {
                delegateOnClickedPlayBtn();
            }
        }
        /// <summary>
        /// Not a click: code that changes the current level uses the same relay, so listeners of
        /// delegateSetCurrentIdLevel receive the new id.
        /// </summary>
        public void SetCurrentIdLevel(int id) {
            if (delegateSetCurrentIdLevel != null) {
                delegateSetCurrentIdLevel(id);
            }
        }
        /// <summary>
        /// No data travels with this event; listeners are only told to refresh.
        /// </summary>
        public void UpdateChestButton() {
            if (delegateOnUpdateChestButton != null) {
                delegateOnUpdateChestButton();
            }
        }
        /// <summary>
        /// Forwards the chest index to delegateCheckRefreshChest, whose name differs from this
        /// method's.
        /// </summary>
        public void UpdateChestCountDown(int indexChest) {
            if (delegateCheckRefreshChest != null) {
                delegateCheckRefreshChest(indexChest);
            }
        }
        /// <summary>
        /// The bool is the value the caller supplies. Normal and elite toggles go to separate
        /// delegates.
        /// </summary>
        public void ClickedToggleNormal(bool isNormal) {
            if (delegateOnClickToggleNormal != null) {
                delegateOnClickToggleNormal(isNormal);
            }
        }
        public void ClickedToggleElite(bool isElite) {
            if (delegateOnClickToggleElite != null) {
                delegateOnClickToggleElite(isElite);
            }
        }
        /// <summary>
        /// Starter-pack toggle changes reuse the one-int delegate type and pass the chosen toggle's
        /// index.
        /// </summary>
        public void ClickedStarterPackToggle(int index) {
            if (delegateStarterPackChangeToggle != null) {
                delegateStarterPackChangeToggle(index);
            }
        }
    }
