/*
 * Builds the chest element and reward element prefabs, then the OpenChest screen prefab whose view
 * and controller are wired to them. The element prefabs are made first because the screen's view
 * takes them as templates through Build.Set. The screen holds a "Chests" parent for chest elements
 * and a reward panel that starts hidden. The panel holds a Spine chest animation, a chest
 * position, a rewards parent and a button row. Two skeleton assets, common and mystery, are handed
 * to the view. BtnOk closes the panel, and BtnClose is given to the back handler.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// The chest screen (MainMenuSceneController.openChestObj), its chest element and reward element.
public static class OpenChestScreen
{
    public static void Register()
    {
        ChestElement chest = Build.Prefab("Prefabs/UI/ChestElement", typeof(Button), typeof(Image), typeof(ChestElement)).GetComponent<ChestElement>();
        Build.Fill(chest);
        RewardChestElement reward = Build.Prefab("Prefabs/UI/RewardChestElement", typeof(RewardChestElement)).GetComponent<RewardChestElement>();
        Build.Fill(reward);

        GameObject screen = Build.Prefab("Prefabs/UI/OpenChest", typeof(Canvas), typeof(OpenChestView), typeof(OpenChestController), typeof(BackObj));
        OpenChestView view = screen.GetComponent<OpenChestView>();
        Build.Text("TxtTitle", screen.transform, "Chests");
        Build.Set(screen.GetComponent<OpenChestController>(), "canvasGroup", screen.GetComponent<Canvas>());
        Build.Set(view, "chestObject", chest);
        Build.Set(view, "rewardChestElement", reward);
        Build.Set(view, "transChestParent", Build.Node("Chests", screen.transform).transform);
        GameObject panel = Build.Node("RewardPanel", screen.transform);
        // The reward panel starts inactive, and BtnOk below deactivates it again through a
        // persistent SetActive call with "False".
        panel.SetActive(false);
        Build.Set(view, "gameObjRewardPanel", panel);
        view.chestAnimation = Build.Add<SkeletonGraphic>("Chest", panel.transform);
        // Each call creates a separate asset, so the common and mystery skeletons never share an
        // instance.
        view.commonSkeletonData = Skeleton("Spine/CommonChest");
        view.mysterySkeletonData = Skeleton("Spine/MysteryChest");
        Build.Set(view, "chestPosition", Build.Node("ChestPosition", panel.transform).transform);
        Build.Set(view, "transRewardParent", Build.Node("Rewards", panel.transform).transform);
        GameObject buttons = Build.Node("Buttons", panel.transform);
        Build.Set(view, "allButtonPanel", buttons);
        Build.Button("BtnOk", buttons.transform).onClick.AddPersistentListener(panel, "SetActive", "False");
        Build.Set(screen.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", screen.transform));
    }

    /// <summary>
    /// Creates a SkeletonDataAsset in memory, with no asset file, and fills only its skeletonJSON
    /// from a TextAsset loaded from Resources at the given path.
    /// </summary>
    static SkeletonDataAsset Skeleton(string path)
    {
        SkeletonDataAsset asset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        asset.skeletonJSON = Resources.Load<TextAsset>(path);
        return asset;
    }
}
