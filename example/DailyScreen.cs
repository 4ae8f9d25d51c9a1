/*
 * Builds the daily popup with a title, a close button for its back handler and a video button that
 * carries VideoDailyReward and a label. No fields of the popup's DailyLoginPopUp are set here.
 */
using UnityEngine;
using UnityEngine.UI;

// The daily popup (MainMenuSceneController.dailyObj): today's free video for a hero point.
public static class DailyScreen
{
    public static void Register()
    {
        GameObject popup = Build.Prefab("Prefabs/UI/Daily", typeof(Canvas), typeof(DailyLoginPopUp), typeof(BackObj));
        Build.Text("TxtTitle", popup.transform, "Daily gift");
        Button video = Build.Button("BtnVideo", popup.transform);
        video.gameObject.AddComponent<VideoDailyReward>();
        Build.Text("TxtVideo", video.transform, "Watch a video: +1 free hero point");
        Build.Set(popup.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", popup.transform));
    }
}
