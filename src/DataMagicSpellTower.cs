/*
 * Serializable holder for a single list of floats, listInfoUpdate.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class DataMagicSpellTower
{
    public List<float> listInfoUpdate = new List<float>();
}
