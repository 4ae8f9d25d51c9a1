/// <summary>
/// Shared string constants: tags, animation event names, scene and sound names, and per-character
/// sound keys that follow one naming scheme. It also holds key strings and composite format
/// strings. keyLevelId builds a separate star key for each level and difficulty.
/// </summary>
public static class StringHelper
{
    /// <summary>
    /// Comparisons use only the string values. Renaming a member changes nothing at runtime, but
    /// changing its text breaks every place that expects the old text.
    /// </summary>
    public const string TAG_CHARACTER = "Character";
    public const string TAG_TOWER = "Tower";
    public const string TAG_FLATFORM = "Flatform";

    /// <summary>
    /// The repeat events cover attacks 2 to 4, and only attack 3 has a finish event.
    /// </summary>
    public const string EVENT_START_ATTACK = "start_attack";
    public const string EVENT_REPEAT_ATTACK2 = "repeat_attack2";
    public const string EVENT_REPEAT_ATTACK3 = "repeat_attack3";
    public const string EVENT_REPEAT_ATTACK4 = "repeat_attack4";
    public const string EVENT_FINISH_ATTACK3 = "finish_attack3";
    public const string EVENT_START_JUMP = "start_jump";
    public const string EVENT_END_JUMP = "end_jump";
    public const string EVENT_DOUBLE_DAME = "double_dame";

    public const string NAME_SCENE_LOADING = "Loading";
    public const string IN_GAME_SOUND = "InGame";
    public const string BG_BUILD_UP = "BuildUp";

    public const string SOUND_BUTTON = "Button";
    public const string SOUND_SCROLL_SNAP = "ScrollSnap";
    /// <summary>
    /// Needs a number: string.Format(SOUND_STAR_PING, 2) gives StarPing2.
    /// </summary>
    public const string SOUND_STAR_PING = "StarPing{0}";
    public const string LEVEL_UP_SOUND = "LevelUp";
    public const string WIN = "Win";
    public const string LOSE = "Lose";
    public const string MAGIC_READY = "MagicReady";
    public const string MAGIC_ATTACK_ACTIVE = "MagicAttackActive";
    public const string MAGIC_ATTACK_DIE = "MagicAttackDie";
    public const string MAGIC_CHARGE_ACTIVE = "MagicChargeActive";
    public const string MAGIC_RECOVERTY_ACTIVE = "MagicRecoveryActive";
    public const string BEATEN_METAL = "BeatenMetal";
    public const string BEATEN_NON_METAL = "BeatenNonMetal";
    public const string BEATEN_ROCK = "BeatenRock";
    public const string BEATEN_SKELETON = "BeatenSkeleton";

    /// <summary>
    /// Each character block uses the same value scheme: Name_Appear, skill keys among S1, S2 and
    /// S3, then Name_Die. Not every character has all three skills: ArcaneMage has no S2, while
    /// Archer has all three.
    /// </summary>
    public const string ARCANEMAGE_APPEAR_SOUND = "ArcaneMage_Appear";
    public const string ARCANEMAGE_S1_SOUND = "ArcaneMage_S1";
    public const string ARCANEMAGE_S3_SOUND = "ArcaneMage_S3";
    public const string ARCANEMAGE_DIE_SOUND = "ArcaneMage_Die";

    public const string ARCHER_APPEAR_SOUND = "Archer_Appear";
    public const string ARCHER_S1_SOUND = "Archer_S1";
    public const string ARCHER_S2_SOUND = "Archer_S2";
    public const string ARCHER_S3_SOUND = "Archer_S3";
    public const string ARCHER_DIE_SOUND = "Archer_Die";

    public const string AXE_APPEAR_SOUND = "Axe_Appear";
    public const string AXE_S1_SOUND = "Axe_S1";
    public const string AXE_S3_SOUND = "Axe_S3";
    public const string AXE_DIE_SOUND = "Axe_Die";

    public const string BABY_DRAGON_APPEAR_SOUND = "BabyDragon_Appear";
    public const string BABY_DRAGON_S1_SOUND = "BabyDragon_S1";
    public const string BABY_DRAGON_S3_SOUND = "BabyDragon_S3";
    public const string BABY_DRAGON_DIE_SOUND = "BabyDragon_Die";

    public const string BAT_APPEAR_SOUND = "Bat_Appear";
    public const string BAT_S1_SOUND = "Bat_S1";
    public const string BAT_S2_SOUND = "Bat_S2";
    public const string BAT_S3_SOUND = "Bat_S3";
    public const string BAT_DIE_SOUND = "Bat_Die";

    public const string CHAMPION_APPEAR_SOUND = "Champion_Appear";
    public const string CHAMPION_S1_SOUND = "Champion_S1";
    public const string CHAMPION_S3_SOUND = "Champion_S3";
    public const string CHAMPION_DIE_SOUND = "Champion_Die";

    public const string FIRE_MAGE_APPEAR_SOUND = "FireMage_Appear";
    public const string FIRE_MAGE_S1_SOUND = "FireMage_S1";
    public const string FIRE_MAGE_S3_SOUND = "FireMage_S3";
    public const string FIRE_MAGE_DIE_SOUND = "FireMage_Die";

    public const string GOLEM_APPEAR_SOUND = "Golem_Appear";
    public const string GOLEM_S1_SOUND = "Golem_S1";
    public const string GOLEM_S3_SOUND = "Golem_S3";
    public const string GOLEM_DIE_SOUND = "Golem_Die";

    public const string HUNTER_APPEAR_SOUND = "Hunter_Appear";
    public const string HUNTER_S1_SOUND = "Hunter_S1";
    public const string HUNTER_S3_SOUND = "Hunter_S3";
    public const string HUNTER_DIE_SOUND = "Hunter_Die";

    public const string IRON_MAN_APPEAR_SOUND = "IronMan_Appear";
    public const string IRON_MAN_S1_SOUND = "IronMan_S1";
    public const string IRON_MAN_S2_SOUND = "IronMan_S2";
    public const string IRON_MAN_S3_SOUND = "IronMan_S3";
    public const string IRON_MAN_DIE_SOUND = "IronMan_Die";

    public const string KING_FROZEN_APPEAR_SOUND = "KingFrozen_Appear";
    public const string KING_FROZEN_S1_SOUND = "KingFrozen_S1";
    public const string KING_FROZEN_S3_SOUND = "KingFrozen_S3";
    public const string KING_FROZEN_DIE_SOUND = "KingFrozen_Die";

    /// <summary>
    /// These members use mixed-case names but follow the same value scheme.
    /// </summary>
    public const string Knight_APPEAR_SOUND = "Knight_Appear";
    public const string Knight_S1_SOUND = "Knight_S1";
    public const string Knight_S2_SOUND = "Knight_S2";
    public const string Knight_S3_SOUND = "Knight_S3";
    public const string Knight_DIE_SOUND = "Knight_Die";

    public const string MINITHOR_APPEAR_SOUND = "MiniThor_Appear";
    public const string MINITHOR_S1_SOUND = "MiniThor_S1";
    public const string MINITHOR_S3_SOUND = "MiniThor_S3";
    public const string MINITHOR_DIE_SOUND = "MiniThor_Die";

    public const string ORGE_APPEAR_SOUND = "Orge_Appear";
    public const string ORGE_S1_SOUND = "Orge_S1";
    public const string ORGE_S3_SOUND = "Orge_S3";
    public const string ORGE_DIE_SOUND = "Orge_Die";

    public const string ROGUE_APPEAR_SOUND = "Rogue_Appear";
    public const string ROGUE_S1_SOUND = "Rogue_S1";
    public const string ROGUE_S3_SOUND = "Rogue_S3";
    public const string ROGUE_DIE_SOUND = "Rogue_Die";

    public const string SKELETON_APPEAR_SOUND = "Skeleton_Appear";
    public const string SKELETON_S1_SOUND = "Skeleton_S1";
    public const string SKELETON_S2_SOUND = "Skeleton_S2";
    public const string SKELETON_S3_SOUND = "Skeleton_S3";
    public const string SKELETON_DIE_SOUND = "Skeleton_Die";

    /// <summary>
    /// SkyMage, Warrior and WolfKnight define S1 and S2 but no S3.
    /// </summary>
    public const string SKY_MAGE_APPEAR_SOUND = "SkyMage_Appear";
    public const string SKY_MAGE_S1_SOUND = "SkyMage_S1";
    public const string SKY_MAGE_S2_SOUND = "SkyMage_S2";
    public const string SKY_MAGE_DIE_SOUND = "SkyMage_Die";

    public const string SPEAR_APPEAR_SOUND = "Spear_Appear";
    public const string SPEAR_S1_SOUND = "Spear_S1";
    public const string SPEAR_S2_SOUND = "Spear_S2";
    public const string SPEAR_S3_SOUND = "Spear_S3";
    public const string SPEAR_DIE_SOUND = "Spear_Die";

    public const string SPIDER_APPEAR_SOUND = "Spider_Appear";
    public const string SPIDER_S1_SOUND = "Spider_S1";
    public const string SPIDER_S3_SOUND = "Spider_S3";
    public const string SPIDER_DIE_SOUND = "Spider_Die";

    public const string TAUREN_APPEAR_SOUND = "Tauren_Appear";
    public const string TAUREN_S1_SOUND = "Tauren_S1";
    public const string TAUREN_S3_SOUND = "Tauren_S3";
    public const string TAUREN_DIE_SOUND = "Tauren_Die";

    public const string WARRIOR_APPEAR_SOUND = "Warrior_Appear";
    public const string WARRIOR_S1_SOUND = "Warrior_S1";
    public const string WARRIOR_S2_SOUND = "Warrior_S2";
    public const string WARRIOR_DIE_SOUND = "Warrior_Die";

    /// <summary>
    /// These members' values begin with WolfKnight.
    /// </summary>
    public const string WOFT_KNIGHT_APPEAR_SOUND = "WolfKnight_Appear";
    public const string WOFT_KNIGHT_S1_SOUND = "WolfKnight_S1";
    public const string WOFT_KNIGHT_S2_SOUND = "WolfKnight_S2";
    public const string WOFT_KNIGHT_DIE_SOUND = "WolfKnight_Die";

    public const string TODAY_INDEX_CARD_VIDEO_REWARD = "TodayIndexCardVideoReward";
    /// <summary>
    /// Formatted with a quest index: index 3 yields ProcessQuestIndex3.
    /// </summary>
    public const string PROCESS_QUEST_INDEX = "ProcessQuestIndex{0}";
    /// <summary>
    /// Two-number counter: SkillPopUp passes owned then needed, so 3 and 5 give 3/5.
    /// </summary>
    public const string PERCENT_STRING = "{0}/{1}";
    public const string EXCHANGE_STRING = "Exchange {0} gems for {1}?";
    /// <summary>
    /// Argument 7 gives Level 7.
    /// </summary>
    public const string LEVEL_SHOW_STRING = "Level {0}";
    /// <summary>
    /// Contains a line break. SkillUpgradeView passes level then price, so 3 and 300 give Level 3,
    /// then Upgrade: 300 coin on the next line.
    /// </summary>
    public const string LEVEL_AND_PRICE = "Level {0}\nUpgrade: {1} coin";
    /// <summary>
    /// SkillUpgradeView passes the passive id and a percent already formatted to two decimals, so 5
    /// and 12.50 give Skill 5: +12.50%.
    /// </summary>
    public const string SKILL_NAME = "Skill {0}: +{1}%";
    /// <summary>
    /// Ten placeholders, 0 to 9, laid out as five lines of two tab-separated columns. Callers must
    /// supply at least ten arguments, or string.Format throws a FormatException.
    /// </summary>
    public const string newStatusHero = "Mana: {0}\tRange: {1}\nTarget: {2}\tSkill 1: {3}\nSpawn: {4}s\tSkill 2: {5}\nHP: {6}\tSpecial: {7}\nSpeed: {8}\tCooldown: {9}s";

    /// <summary>
    /// readonly fixes only the array references; individual elements can still be overwritten at
    /// runtime.
    /// </summary>
    public static readonly string[] listNewHeroPack = { "newheropack1", "newheropack2", "newheropack3" };
    public static readonly string[] listIdSpecialOffer = { "specialoffer1", "specialoffer2", "specialoffer3" };

    /// <summary>
    /// Combines the level id with the difficulty's enum name. Level 12 on NORMAL gives
    /// LevelStar12_NORMAL, so each difficulty gets its own key.
    /// </summary>
    public static string keyLevelId(int levelId, LevelDifficult levelDifficult)
    {
        return string.Format("LevelStar{0}_{1}", levelId, levelDifficult);
    }
}
