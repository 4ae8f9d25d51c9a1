/*
 * Builds the process-quest element prefab, giving it the rewarder that DailyQuestScreen supplies,
 * and then builds the ProcessQuest screen. The screen's view gets the element as its template and
 * a "Quests" node as its parent. The controller gets the Canvas, and BtnClose goes to the back
 * handler.
 */
using UnityEngine;

// The process-quest screen (MainMenuSceneController.processQuestInstance) and its quest element.
public static class ProcessQuestScreen
{
    public static void Register()
    {
        ProcessQuestElement element = Build.Prefab("Prefabs/UI/ProcessQuestElement", typeof(ProcessQuestElement)).GetComponent<ProcessQuestElement>();
        // The element is wired to the rewarder before Build.Fill runs on it.
        Build.Set(element, "itemRewarder", DailyQuestScreen.Rewarder());
        Build.Fill(element);

        GameObject screen = Build.Prefab("Prefabs/UI/ProcessQuest", typeof(Canvas), typeof(ProcessQuestView), typeof(ProcessQuestController), typeof(BackObj));
        Build.Text("TxtTitle", screen.transform, "Process quests");
        Build.Set(screen.GetComponent<ProcessQuestController>(), "canvasGroup", screen.GetComponent<Canvas>());
        Build.Set(screen.GetComponent<ProcessQuestView>(), "processElement", element);
        Build.Set(screen.GetComponent<ProcessQuestView>(), "parentElement", Build.Node("Quests", screen.transform).transform);
        Build.Set(screen.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", screen.transform));
    }
}
