/*
 * Builds the tower element prefab with its upgrade button, then the tower upgrade zone prefab. The
 * zone gets a back button, a view with a "Content" parent and the element as its template, and a
 * controller.
 */
using UnityEngine;
using UnityEngine.UI;

// The tower upgrade zone of "02 BuildUp" and its tower element prefab.
public static class TowerUpgradeZone
{
    /// <summary>
    /// The zone prefab's Resources path, public so that other code can load the same prefab.
    /// </summary>
    public const string PATH = "Prefabs/BuildUp/TowerUpgrade";

    public static void Register()
    {
        GameObject element = Build.Prefab("Prefabs/BuildUp/TowerElement");
        TowerElement tower = element.AddComponent<TowerElement>();
        Build.Set(tower, "upgradeBtn", Build.Button("UpgradeBtn", element.transform));
        Build.Fill(tower);

        GameObject zone = Build.Prefab(PATH, typeof(BackObj));
        Build.Set(zone.GetComponent<BackObj>(), "btnBack", Build.Button("BackBtn", zone.transform));
        TowerUpgradeView view = zone.AddComponent<TowerUpgradeView>();
        // The controller is added after the view exists.
        zone.AddComponent<TowerUpgradeController>();
        Build.Set(view, "content", Build.Node("Content", zone.transform).transform);
        Build.Set(view, "element", tower);
    }
}
