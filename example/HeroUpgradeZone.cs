using UnityEngine;

// The hero upgrade zone of "02 BuildUp".
public static class HeroUpgradeZone
{
    public const string PATH = "Prefabs/BuildUp/HeroUpgrade";

    public static void Register()
    {
        GameObject zone = Build.Prefab(PATH, typeof(BackObj));
        Build.Set(zone.GetComponent<BackObj>(), "btnBack", Build.Button("BackBtn", zone.transform));
    }
}
