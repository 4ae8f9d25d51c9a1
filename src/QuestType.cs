/// <summary>
/// Codes for quest kinds, numbered one after another from 1000 to 1013; the explicit values keep
/// each code fixed if members are reordered.
/// </summary>
public enum QuestType
{
    BattleWithAI = 1000,
    BattleWithRealPlayer = 1001,
    FusionMaterial = 1002,
    FusionItem = 1003,
    IncreaseItemLvl = 1004,
    OpenLootBox = 1005,
    UnlockNewHero = 1006,
    UnlockNewItem = 1007,
    BattleWithHardcore = 1008,
    UpgradeSkillLvl = 1009,
    UseCoinOrSilver = 1010,
    WinWithoutFailQuest = 1011,
    FarmMonster = 1012,
    BattleCoop1x1 = 1013
}
