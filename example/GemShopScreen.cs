/*
 * Builds the gem item prefab before the shop, because the shop's InAppView keeps it as gemItem.
 * The view also gets an Items node with a GridLayoutGroup as the parent for the items, and BackObj
 * gets a close button.
 */
using UnityEngine;
using UnityEngine.UI;

// The gem shop (InAppShop.OpenShop) and its gem item.
public static class GemShopScreen
{
    public static void Register()
    {
        GemItem item = Build.Prefab("Prefabs/UI/GemItem", typeof(GemItem)).GetComponent<GemItem>();
        Build.Fill(item);

        GameObject shop = Build.Prefab("Prefabs/UI/GemShop", typeof(Canvas), typeof(InAppView), typeof(BackObj));
        Build.Text("TxtTitle", shop.transform, "Gem shop");
        Build.Set(shop.GetComponent<InAppView>(), "gemItem", item);
        Build.Set(shop.GetComponent<InAppView>(), "parentGemItem", Build.Node("Items", shop.transform, typeof(GridLayoutGroup)).GetComponent<RectTransform>());
        Build.Set(shop.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", shop.transform));
    }
}
