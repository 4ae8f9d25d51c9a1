/*
 * Builds the new hero pack prefab that LobbyCanvas instantiates into the lobby. The controller's
 * fields are overwritten from the NewHeroPack JSON first. Then each StringHelper.listNewHeroPack
 * entry gets one button that calls BuyItem with that entry: entry i becomes BtnPack i+1, so the
 * third entry is BtnPack3, labelled New hero pack 3.
 */
using UnityEngine;
using UnityEngine.UI;

// The new hero pack panel (put in the lobby): one buy button per pack of StringHelper.listNewHeroPack.
public static class NewHeroPackScreen
{
    public static void Register()
    {
        GameObject panel = Build.Prefab("Prefabs/UI/NewHeroPack", typeof(NewHeroPackView), typeof(NewHeroPackController));
        NewHeroPackController controller = panel.GetComponent<NewHeroPackController>();
        JsonUtility.FromJsonOverwrite(Resources.Load<TextAsset>("NewHeroPack").text, controller);
        for (int i = 0; i < StringHelper.listNewHeroPack.Length; i++)
        {
            Button buy = Build.Button("BtnPack" + (i + 1), panel.transform);
            buy.onClick.AddPersistentListener(controller, "BuyItem", StringHelper.listNewHeroPack[i]);
            Build.Text("TxtPack", buy.transform, "New hero pack " + (i + 1));
        }
    }
}
