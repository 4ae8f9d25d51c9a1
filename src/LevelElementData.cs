/*
 * Serializable level reference: an Int2 index plus its difficulty.
 */
using System;

[Serializable]
public class LevelElementData
{
    public Int2 indexLevel;
    public LevelDifficult levelDiff;
}
