/*
 * Builds the starter pack's bonus item element prefab, then the StarterPack screen that uses it as
 * a template. For each of two packs, the screen gets a background, a description, and a toggle
 * button with an "On" child. These go into four arrays that the view receives. The view also gets
 * an items parent and a "Bought" text, and the controller gets the Canvas. BtnClose goes to the
 * back handler.
 */
using UnityEngine;
using UnityEngine.UI;

// The starter pack screen (MainMenuSceneController.starterPackInstance) and its bonus item element.
public static class StarterPackScreen
{
    public static void Register()
    {
        StarterPackItemElement item = Build.Prefab("Prefabs/UI/StarterPackItem", typeof(StarterPackItemElement)).GetComponent<StarterPackItemElement>();
        Build.Fill(item);

        GameObject screen = Build.Prefab("Prefabs/UI/StarterPack", typeof(Canvas), typeof(StarterPackView), typeof(StarterPackController), typeof(BackObj));
        StarterPackView view = screen.GetComponent<StarterPackView>();
        // The pack count is fixed at two here, and every per-pack array is sized from it.
        int amountPack = 2;
        GameObject[] backgrounds = new GameObject[amountPack], describes = new GameObject[amountPack], toggles = new GameObject[amountPack];
        Button[] buttonToggles = new Button[amountPack];
        // Index i in all four arrays belongs to the same pack, so Background1, Describe1 and
        // Toggle1 form pack 0.
        for (int i = 0; i < amountPack; i++)
        {
            backgrounds[i] = Build.Node("Background" + (i + 1), screen.transform);
            describes[i] = Build.Node("Describe" + (i + 1), screen.transform);
            buttonToggles[i] = Build.Button("Toggle" + (i + 1), screen.transform);
            toggles[i] = Build.Node("On", buttonToggles[i].transform);
        }
        Build.Set(view, "listBackgroundCharacterImage", backgrounds);
        Build.Set(view, "listCharacterDescrib", describes);
        Build.Set(view, "listToggleCharacter", toggles);
        Build.Set(view, "listButtonToggle", buttonToggles);
        Build.Set(view, "itemBonus", item);
        Build.Set(view, "parentItems", Build.Node("Items", screen.transform).transform);
        Build.Set(view, "txtBought", Build.Text("TxtBought", screen.transform, "Bought"));
        // Runs after every explicit Build.Set on the view.
        Build.Fill(view);
        Build.Set(screen.GetComponent<StarterPackController>(), "canvas", screen.GetComponent<Canvas>());
        Build.Set(screen.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", screen.transform));
    }
}
