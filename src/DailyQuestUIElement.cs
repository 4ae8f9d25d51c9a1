/*
 * Fills one daily-quest row. SetData shows the quest avatar, the description and one icon per
 * reward. SetState later either hides the row once its reward is received or sets the claim button
 * by completion. Button presses send the index given to SetData on to EventMainMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;
public class DailyQuestUIElement : MonoBehaviour
{
    [SerializeField]
    Image imgAvatarQuest;
    [SerializeField] Text txtDescription;
    [SerializeField]
    DailyQuestItemRewarder itemRewarder;
    [SerializeField]
    Button btnComplete;
    [SerializeField]
    Text txtComplete;
    [SerializeField] Button btnGo;
    [SerializeField] Button btnWatchVideo;
    [SerializeField] Transform transParentReward;
    int index;
    private void Awake()
    {
        btnComplete.onClick.AddListener(OnClickComplete);
        btnGo.onClick.AddListener(OnGoFindQuest);
        btnWatchVideo.onClick.AddListener(OnClickWatchVideo);
    }
    public void SetData(int index, Sprite avatarQuest, DailyQuestData data)
    {
        // Kept for the button callbacks, which identify the quest only by this index.
        this.index = index;
        imgAvatarQuest.sprite = avatarQuest;
        imgAvatarQuest.SetNativeSize();
        txtDescription.text = data.missionDescription;
        var listRewardGift = data.baseDataGift;
        // Each call instantiates new reward icons under transParentReward. Passing false to
        // SetParent keeps the prefab's local layout. Gift rewards use base-item avatars and pass
        // true as the third argument.
        for (int i = 0; i < listRewardGift.Count; i++)
        {
            var dataReward = listRewardGift[i];
            var itemReward = Instantiate(this.itemRewarder);
            var avt = DataController.Instance.GetBaseItemAvatar((int)dataReward.id);
            itemReward.SetData(avt, dataReward.quantity, true);
            itemReward.transform.SetParent(transParentReward, false);
        }
        var listReward = data.listItemReward;
        // When the quest grants one random reward, only today's pick from RewardToday is shown
        // instead of the whole hero-card list.
        if (!data.IsOnlyOneRandomInList)
        {
            for (int i = 0; i < listReward.Count; i++)
            {
                var dataReward = listReward[i];
                var itemReward = Instantiate(this.itemRewarder);
                var avt = DataController.Instance.GetAvatarHeroesByIDCards(dataReward.id);
                itemReward.SetData(avt, dataReward.quantity, false);
                itemReward.transform.SetParent(transParentReward, false);
            }
        }
        else
        {
            var dataReward = data.RewardToday();
            var itemReward = Instantiate(this.itemRewarder);
            var avt = DataController.Instance.GetAvatarHeroesByIDCards(dataReward.id);
            itemReward.SetData(avt, dataReward.quantity, false);
            itemReward.transform.SetParent(transParentReward, false);
        }
        btnWatchVideo.gameObject.SetActive(data.IsWatchVideoToIncrease);
        btnGo.gameObject.SetActive(false);
    }
    public void SetState(bool isQuestReceived, bool isQuestDone, string Process)
    {
        // A received quest hides the whole row. Otherwise the button is clickable only when the
        // quest is done, and its label reads "Claim" or the given progress text.
        if (isQuestReceived)
        {
            gameObject.SetActive(false);
        }
        else
        {
            btnComplete.interactable = (isQuestDone);
            txtComplete.text = isQuestDone ? "Claim" : Process;
        }
    }
    private void OnClickComplete()
    {
        EventMainMenuManager.instance.OnClickCompleteDailyQuest(index);
    }
    private void OnClickWatchVideo()
    {
        EventMainMenuManager.instance.OnClickWatchVideoFromDailyElement(index);
    }
    private void OnGoFindQuest()
    {
    }
}
