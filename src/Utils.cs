/*
 * Gives a float from 0 to 100, both ends inclusive under Unity's float Random.Range.
 */
using UnityEngine;

public static class Utils
{
    public static float GetRandomPercent()
    {
        return Random.Range(0f, 100f);
    }
}
