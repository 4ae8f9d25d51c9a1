using UnityEngine;

public static class ObjectPoolExtensions
{
    public static T Spawn<T>(this T prefab) where T : Component
    {
        return Object.Instantiate(prefab);
    }
}
