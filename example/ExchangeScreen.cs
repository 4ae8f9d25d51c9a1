/*
 * Builds the exchange prefab with two plus buttons and a hidden window, and hands the window's
 * texts, unit image and exchange button to ExchangeManager.
 */
using UnityEngine;
using UnityEngine.UI;

// The gem exchange popup (ExchangeManager, put in the lobby, build-up and battle scenes) with the top bar's coin and stamina plus buttons.
public static class ExchangeScreen
{
    public static void Register()
    {
        GameObject exchange = Build.Prefab("Prefabs/UI/Exchange", typeof(Canvas), typeof(ExchangeManager));
        ExchangeManager manager = exchange.GetComponent<ExchangeManager>();
        // Both plus buttons are bound to ShowExchange on this prefab's own manager. One passes
        // Coin as the argument and the other passes Stamina.
        Build.Button("BtnAddCoin", exchange.transform).onClick.AddPersistentListener(manager, "ShowExchange", "Coin");
        Build.Button("BtnAddStamina", exchange.transform).onClick.AddPersistentListener(manager, "ShowExchange", "Stamina");
        GameObject window = Build.Node("Window", exchange.transform);
        // The window starts hidden, and the close button inside it calls SetActive with False to
        // hide it again.
        window.SetActive(false);
        Build.Set(manager, "exchangeObject", window);
        Build.Set(manager, "content", Build.Text("TxtContent", window.transform));
        Build.Set(manager, "todayExchange", Build.Text("TxtToday", window.transform));
        Build.Set(manager, "gemShow", Build.Text("TxtGem", window.transform));
        Build.Set(manager, "exchangeValueShow", Build.Text("TxtValue", window.transform));
        Build.Set(manager, "_unitImage", Build.Add<Image>("ImgUnit", window.transform));
        Build.Set(manager, "clickButton", Build.Button("BtnExchange", window.transform));
        Build.Button("BtnClose", window.transform).onClick.AddPersistentListener(window, "SetActive", "False");
    }
}
