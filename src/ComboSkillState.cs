/*
 * Tracks which parts of a skill combo are done; IsFull is true when every entry is true, and also
 * when the list is empty.
 */
using System;
using System.Collections.Generic;

[Serializable]
public class ComboSkillState
{
    public List<bool> itemsState = new List<bool>();

    public bool IsFull()
    {
        for (int i = 0; i < itemsState.Count; i++)
        {
            if (!itemsState[i])
            {
                return false;
            }
        }
        return true;
    }
}
