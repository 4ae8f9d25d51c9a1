/*
 * Builds the level-up popup prefab at the path DataControllerObject in the lobby loads as
 * levelUpShowPrefab. Every text, the hero container and image, and the Spine skeleton sit under
 * one Board node, which LevelUpShow also receives. The close button is stored as the popup's
 * BackObj back button.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// The level-up popup (DataController.levelUpShowPrefab).
public static class LevelUpScreen
{
    public static void Register()
    {
        GameObject popup = Build.Prefab("Prefabs/UI/LevelUpShow", typeof(Canvas), typeof(LevelUpShow), typeof(BackObj));
        LevelUpShow show = popup.GetComponent<LevelUpShow>();
        GameObject board = Build.Node("Board", popup.transform);
        Build.Set(show, "board", board);
        Build.Set(show, "txtLevel", Build.Text("TxtLevel", board.transform));
        Build.Set(show, "staminaBonus", Build.Text("TxtStamina", board.transform));
        Build.Set(show, "coinBonus", Build.Text("TxtCoin", board.transform));
        Build.Set(show, "gemBonus", Build.Text("TxtGem", board.transform));
        Build.Set(show, "parentCharacterShow", Build.Node("Heroes", board.transform).transform);
        Image character = Build.Add<Image>("Hero", board.transform);
        character.gameObject.SetActive(false);
        Build.Set(show, "characterObject", character);
        SkeletonGraphic skeleton = Build.Add<SkeletonGraphic>("Skeleton", board.transform);
        // The SkeletonDataAsset is created in memory, and only its skeleton JSON is set, from the
        // Spine/LevelUp text resource.
        skeleton.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
        skeleton.skeletonDataAsset.skeletonJSON = Resources.Load<TextAsset>("Spine/LevelUp");
        Build.Set(show, "skeletonGraphic", skeleton);
        Build.Set(popup.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", board.transform));
    }
}
