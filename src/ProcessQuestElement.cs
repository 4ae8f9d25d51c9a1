/*
 * One row of the progress-quest list: shows the quest icon and text, lays out reward icons for the
 * current stage, and sets the claim button from the quest's state. A claim click reports the row's
 * index to EventMainMenuManager.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ProcessQuestElement : MonoBehaviour
{
    [SerializeField]
    private Image imgAvatarQuest;
    [SerializeField]
    private Text txtDescription;
    [SerializeField]
    private Text txtGoalNReward;
    private const string goalNReward = "\nReward";
    [SerializeField]
    private DailyQuestItemRewarder itemRewarder;
    [SerializeField]
    private Button btnComplete;
    [SerializeField]
    private Text txtComplete;
    [SerializeField]
    private Button btnGo;
    [SerializeField]
    private Transform transParentReward;
    /// <summary>
    /// Row position, set by SetData and sent on claim.
    /// </summary>
    private int index;
    private List<DailyQuestItemRewarder> listRewards = new List<DailyQuestItemRewarder>();

    private void Awake()
    {
        btnComplete.onClick.AddListener(OnClickComplete);
        btnGo.onClick.AddListener(OnGoFindQuest);
    }

    public void SetData(int index, Sprite avatarQuest, string description, ProcessQuestData data)
    {
        this.index = index;
        imgAvatarQuest.sprite = avatarQuest;
        imgAvatarQuest.SetNativeSize();
        txtDescription.text = description;
        // With no current stage, the reward slots and texts keep whatever the last call set.
        if (data == null) return;
        List<BaseItemReward> listBasicReward = data.baseDataGift;
        List<ItemReward> listCardReward = data.listCardReward;
        int amount = listBasicReward.Count + listCardReward.Count;
        if (amount > listRewards.Count)
        {
            fillAmountReward(amount - listRewards.Count);
        }

        // This also runs after the pool grows, since amount then equals the pool size and every
        // slot is switched on.
        if (amount <= listRewards.Count)
        {
            for (int i = 0; i < listRewards.Count; i++)
            {
                listRewards[i].gameObject.SetActive(i < amount ? true : false);
            }
        }

        // Base rewards fill the first slots and card rewards follow; e.g. 2 base and 1 card in a
        // pool of 5 use slots 0 and 1, then 2, and hide 3 and 4.
        for (int i = 0; i < listBasicReward.Count; i++)
        {
            BaseItemReward data1 = listBasicReward[i];
            Sprite avatar = DataController.Instance.GetBaseItemAvatar((int)data1.id);
            listRewards[i].SetData(avatar, data1.quantity, true);
        }

        for (int i = 0; i < listCardReward.Count; i++)
        {
            ItemReward data1 = listCardReward[i];
            Sprite avatar = DataController.Instance.GetAvatarHeroesByIDCards(data1.id);
            listRewards[i + listBasicReward.Count].SetData(avatar, data1.quantity, false);
        }
        txtGoalNReward.text = goalNReward;
        btnGo.gameObject.SetActive(false);
    }

    /// <summary>
    /// Adds the given number of reward icons; the pool never shrinks, extra slots are only hidden.
    /// </summary>
    private void fillAmountReward(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            DailyQuestItemRewarder newItem = Instantiate(itemRewarder);
            newItem.transform.SetParent(transParentReward, false);
            listRewards.Add(newItem);
        }
    }

    public void SetState(bool isQuestReceived, bool isQuestDone, string Process)
    {
        if (isQuestReceived)
        {
            // A fully claimed quest hides its whole row; SetState has no path that shows it again.
            gameObject.SetActive(false);
            return;
        }
        btnComplete.interactable = isQuestDone;
        // The button shows the progress string until the goal is met, then becomes clickable with
        // "Claim".
        txtComplete.text = isQuestDone ? "Claim" : Process;
    }

    void OnClickComplete()
    {
        EventMainMenuManager.instance.OnClickProcessDailyQuest(index);
    }

    void OnGoFindQuest()
    {

    }
}
