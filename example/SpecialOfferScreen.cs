/*
 * Builds the special offer popup prefab. It holds one banner node per entry of
 * StringHelper.listIdSpecialOffer, a buy button, a "not today" toggle and a close button wired to
 * the back handler.
 */
using UnityEngine;
using UnityEngine.UI;

// The special offer popup (DataController.specialOfferPrefab): one banner per offer, price, timer and "not today" toggle.
public static class SpecialOfferScreen
{
    public static void Register()
    {
        GameObject popup = Build.Prefab("Prefabs/UI/SpecialOffer", typeof(Canvas), typeof(SpecialOfferView), typeof(SpecialOffController), typeof(BackObj));
        SpecialOfferView view = popup.GetComponent<SpecialOfferView>();
        // The banner count follows the length of the offer id list, so banner i, named Offer(i+1),
        // lines up with offer id i.
        GameObject[] banners = new GameObject[StringHelper.listIdSpecialOffer.Length];
        for (int i = 0; i < banners.Length; i++)
            banners[i] = Build.Node("Offer" + (i + 1), popup.transform);
        Build.Set(view, "listGameObjectBanner", banners);
        Build.Set(view, "btnBuy", Build.Button("BtnBuy", popup.transform));
        Build.Set(view, "showTodayToggle", Build.Add<Toggle>("ToggleNotToday", popup.transform));
        // Runs after the explicit Build.Set calls on the view.
        Build.Fill(view);
        Build.Set(popup.GetComponent<BackObj>(), "btnBack", Build.Button("BtnClose", popup.transform));
    }
}
