/*
 * Serializable hero entry for a campaign level, defaulting to level 1, Common rarity, four skills
 * at level 1 and an empty combo state.
 */
using System;

[Serializable]
public class InfoCharacterLevelCampaign
{
    public IDHeroes idHeores;
    public int level = 1;
    public int star;
    public Rarity levelRarity = Rarity.Common;
    public int[] levelSkills = { 1, 1, 1, 1 };
    public ComboSkillState comboSkillState = new ComboSkillState();
}
