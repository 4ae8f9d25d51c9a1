/*
 * Builds the quest element with a reward slot, then the quest screen, whose view keeps the
 * element, a Quests parent node and a complete-all button. Rewarder is public so another screen
 * can get the same reward prefab.
 */
using UnityEngine;

// The daily-quest screen (MainMenuSceneController.dailyQuestInstance), its quest element and the reward slot both quest screens use.
public static class DailyQuestScreen
{
    public static void Register()
    {
        DailyQuestUIElement element = Build.Prefab("Prefabs/UI/DailyQuestElement", typeof(DailyQuestUIElement)).GetComponent<DailyQuestUIElement>();
        Build.Set(element, "itemRewarder", Rewarder());
        Build.Fill(element);

        GameObject screen = Build.Prefab("Prefabs/UI/DailyQuest", typeof(Canvas), typeof(DailQuestView), typeof(DailyQuestController), typeof(BackObj));
        Build.Text("TxtTitle", screen.transform, "Daily quests");
        Build.Set(screen.GetComponent<DailyQuestController>(), "canvasGroup", screen.GetComponent<Canvas>());
        Build.Set(screen.GetComponent<DailQuestView>(), "elementUI", element);
        Build.Set(screen.GetComponent<DailQuestView>(), "parentQuest", Build.Node("Quests", screen.transform).transform);
        Build.Set(screen.GetComponent<DailQuestView>(), "btnCompleteAllButton", Build.Button("BtnCompleteAll", screen.transform));
        Build.Set(screen.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", screen.transform));
    }

    public static DailyQuestItemRewarder Rewarder()
    {
        // Looks the reward prefab up first and builds it only when the lookup returns null, so
        // repeated calls reuse one prefab once it can be loaded. Either way, the rewarder is read
        // off the object that was found or built.
        GameObject prefab = Resources.Load<GameObject>("Prefabs/UI/QuestReward");
        if (prefab == null)
            prefab = Build.Fill(Build.Prefab("Prefabs/UI/QuestReward", typeof(DailyQuestItemRewarder)).GetComponent<DailyQuestItemRewarder>()).gameObject;
        return prefab.GetComponent<DailyQuestItemRewarder>();
    }
}
