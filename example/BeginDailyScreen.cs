/*
 * Builds the day element prefab before the popup, because the popup's view keeps that element as
 * its dayElement. The view also gets a Days node as the parent for the day entries, the controller
 * gets the popup's Canvas, and the back handler gets a close button.
 */
using UnityEngine;
using UnityEngine.UI;

// The beginner 7-day login popup (MainMenuSceneController.beginDailyObject) and its day element.
public static class BeginDailyScreen
{
    public static void Register()
    {
        BeginDayElement element = Build.Prefab("Prefabs/UI/BeginDayElement", typeof(BeginDayElement)).GetComponent<BeginDayElement>();
        Build.Fill(element);

        GameObject popup = Build.Prefab("Prefabs/UI/BeginDaily", typeof(Canvas), typeof(BeginDailyView), typeof(BeginDailyController), typeof(BackObj));
        Build.Text("TxtTitle", popup.transform, "7 days login");
        Build.Set(popup.GetComponent<BeginDailyView>(), "dayElement", element);
        Build.Set(popup.GetComponent<BeginDailyView>(), "parentDayLogin", Build.Node("Days", popup.transform).transform);
        Build.Set(popup.GetComponent<BeginDailyController>(), "canvas", popup.GetComponent<Canvas>());
        Build.Set(popup.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", popup.transform));
    }
}
