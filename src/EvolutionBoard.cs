/*
 * Required pieces per rarity; out-of-range rarities clamp to the nearest end of the array.
 */
using System;
using UnityEngine;

[Serializable]
public class EvolutionBoard
{
    public int[] listRequirePiece;

    public int GetRequirePiece(int rarity)
    {
        int index = Mathf.Clamp(rarity, 0, listRequirePiece.Length - 1);
        return listRequirePiece[index];
    }
}
