/*
 * Drives the progress-quest panel: it pulls the quest managers from the shop data, asks the view
 * for one row per manager, and fills each row with its icon, description and current stage. When a
 * completion event arrives it grants that stage's rewards to the user, advances the saved stage
 * index, and redraws data and button state; enabling the object again redraws button state only.
 */
using System.Collections.Generic;
using UnityEngine;

public class ProcessQuestController : MonoBehaviour
{
    ProcessQuestView processQuestView;
    private bool isInited;
    [SerializeField]
    private Canvas canvasGroup;
    private List<ProcessQuestDataManager> listProcessQuestManager = new List<ProcessQuestDataManager>();

    // Start is called before the first frame update
    void Start()
    {
        Init();
    }

    void Init()
    {       
        canvasGroup.worldCamera = Camera.main;
        processQuestView = GetComponent<ProcessQuestView>();
        listProcessQuestManager = DataController.Instance.shopdataController.listProcessQuestDataManager;
        processQuestView.FillElement(listProcessQuestManager.Count);
        // Completion events from the main menu event manager reach OnCompleteQuest with the row
        // index.
        EventMainMenuManager.instance.delegateCompleteProcessQuest += OnCompleteQuest;
        SetUpDataQuest();
        SetState();
        isInited = true;
    }

    private void OnEnable()
    {
        // Unity calls OnEnable before Start, so the first enable is skipped until Init has built
        // the rows.
        if (!isInited) return;
        SetState();
    }

    void OnCompleteQuest(int index)
    {
        ProcessQuestDataManager manager = listProcessQuestManager[index];
        ProcessQuestData currentData = manager.GetCurrentIndex();
        List<BaseItemReward> listBasicReward = currentData.baseDataGift;       
        ProfileUserController userController = DataController.Instance.userController;
        for (int i = 0; i < listBasicReward.Count; i++)
        {
            BaseItemReward reward = listBasicReward[i];
            // Base rewards cast their enum id to int; card rewards below pass their int id as is;
            // both go through AddQuantityItem.
            userController.AddQuantityItem((int)reward.id, reward.quantity);
        }
        List<ItemReward> listCardReward = currentData.listCardReward;
        for (int i = 0; i < listCardReward.Count; i++)
        {
            ItemReward reward = listCardReward[i];
            userController.AddQuantityItem(reward.id, reward.quantity);
        }
        // The stage index is advanced after the rewards are granted, and SetUpDataQuest reruns so
        // the row shows the next stage's rewards.
        GameMannager.AddNewIndexProcessQuest(manager.typeQuset);
        SetUpDataQuest();
        SetState();
    }

    void SetUpDataQuest()
    {
        Sprite spriteQuestAvatar;
        string desciption = string.Empty;
        for (int i = 0; i < listProcessQuestManager.Count; i++)
        {
            desciption = listProcessQuestManager[i].description;
            // Icons are matched by position: manager i uses listIconProcessQuest[i].
            spriteQuestAvatar = DataController.Instance.dataResource.listIconProcessQuest[i];
            processQuestView.SetUnChangableDataQuest(i, spriteQuestAvatar, desciption, listProcessQuestManager[i].GetCurrentIndex());
        }
    }

    void SetState()
    {
        ProcessQuestDataManager processManager;
        bool isReceived;
        bool isQuestDone;
        string Process;
        for (int i = 0; i < listProcessQuestManager.Count; i++)
        {
            processManager = listProcessQuestManager[i];
            isReceived = processManager.IsReceived();
            isQuestDone = processManager.IsDoneThisQuest();
            Process = processManager.GetProcess();
            processQuestView.SetStateElement(i, isReceived, isQuestDone, Process);
        }
    }
}
