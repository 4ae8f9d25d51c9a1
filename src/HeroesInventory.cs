/*
 * Owned-hero record. A new hero starts at level 1 and star 0, with four skills at level 1 and five
 * combo states of six unset item flags each. The star count picks the combo state in use, capped
 * at the last one.
 */
using System.Collections.Generic;
using UnityEngine;

public class HeroesInventory
{
    public const int AMOUNT_COMBO = 5;
    public const int AMOUNT_ITEM_COMBO = 6;
    public const int AMOUNT_SKILL = 4;

    public int id;
    public int level;
    public int levelRarity;
    public int star;
    public int[] levelSkill;
    public List<ComboSkillState> listComboSkillState = new List<ComboSkillState>();

    public HeroesInventory(int id, int levelRarity)
    {
        this.id = id;
        this.levelRarity = levelRarity;
        level = 1;
        star = 0;
        levelSkill = new int[AMOUNT_SKILL];
        for (int i = 0; i < AMOUNT_SKILL; i++)
        {
            levelSkill[i] = 1;
        }
        for (int i = 0; i < AMOUNT_COMBO; i++)
        {
            ComboSkillState combo = new ComboSkillState();
            for (int j = 0; j < AMOUNT_ITEM_COMBO; j++)
            {
                combo.itemsState.Add(false);
            }
            listComboSkillState.Add(combo);
        }
    }

    /// <summary>
    /// Caps star at AMOUNT_COMBO - 1, so stars 4 and above all use combo state 4.
    /// </summary>
    public int IndexApply()
    {
        return Mathf.Min(star, AMOUNT_COMBO - 1);
    }

    public ComboSkillState GetCurrentComboState()
    {
        return listComboSkillState[IndexApply()];
    }
}
