/*
 * Static lookup tables that turn enum values of heroes, cards, items, tower upgrades and quest
 * types into dense zero-based indexes, and scene enums into scene name strings. Callers such as
 * StarterPackController read them with the indexer, so a key that is absent throws
 * KeyNotFoundException. The tables are built once, when the class is first used, and a duplicate
 * key in any initializer makes Add throw, so the type fails to initialize. The indexes are
 * positions in other ordered lists, so reordering entries here or in those lists breaks the
 * pairing.
 */
using System.Collections.Generic;
using UnityEngine;

public static class DataConfig
{
    public const int CURRENT_VERSION = 15;
    public const int MAX_ANIMS_AMOUNT = 9;
    /// <summary>
    /// Maps each IDHeroes value to its position, 0 to 24, in hero-ordered lists;
    /// StarterPackController uses the result to index dataResource.listIconHeroes and
    /// shopdataController.listDataHeroes, so those lists must follow this order. Example: Archer
    /// gives 0, Turret04 gives 24.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_HEORES = new Dictionary<int, int>()
    {
        { (int)(IDHeroes.Archer), 0 },
        { (int)(IDHeroes.Assasin), 1},
        { (int)(IDHeroes.BarbedArcher), 2},
        { (int)(IDHeroes.BlazeBreath), 3},
        { (int)(IDHeroes.CatapultMage), 4},
        { (int)(IDHeroes.Cavalry), 5},
        { (int)(IDHeroes.Dragon), 6},
        { (int)(IDHeroes.DragonWarrior), 7},
        { (int)(IDHeroes.Executioner), 8},
        { (int)(IDHeroes.Fire), 9},
        { (int)(IDHeroes.Hit), 10},
        { (int)(IDHeroes.Lightning), 11},
        { (int)(IDHeroes.LightningAssasin), 12},
        { (int)(IDHeroes.Marksman), 13},
        { (int)(IDHeroes.MusketInfantry), 14},
        { (int)(IDHeroes.Pirates), 15},
        { (int)(IDHeroes.Pistolier), 16},
        { (int)(IDHeroes.MinionMelee), 17},
        { (int)(IDHeroes.MinionSniper), 18},
        { (int)(IDHeroes.BossMelee), 19},
        { (int)(IDHeroes.BossSniper), 20},
        { (int)(IDHeroes.Turret01), 21},
        { (int)(IDHeroes.Turret02), 22},
        { (int)(IDHeroes.Turret03), 23},
        { (int)(IDHeroes.Turret04), 24}
	};
    /// <summary>
    /// Each value is a scene's full name as text, numeric prefix included.
    /// </summary>
    public static Dictionary<SceneName, string> HASH_ID_SCENE = new Dictionary<SceneName, string>()
    {
        { SceneName.LOBBY_SCENE, "00 MainMenu" },
        { SceneName.BUILD_UP_SCENE, "02 BuildUp" },
        { SceneName.GAME_PLAY_SCENE, "01 SceneGamePlay" }
    };
    /// <summary>
    /// Card indexes follow the same order as the hero table, so a hero and its card share one
    /// index: ArcherCard and Archer both give 0, Turret04Card and Turret04 both give 24.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_CARDS = new Dictionary<int, int>()
    {
        { (int)(IDCards.ArcherCard), 0 },
        { (int)(IDCards.AssasinCard), 1},
        { (int)(IDCards.BarbedArcherCard), 2},
        { (int)(IDCards.BlazeBreathCard), 3},
        { (int)(IDCards.CatapultMageCard), 4},
        { (int)(IDCards.CavalryCard), 5},
        { (int)(IDCards.DragonCard), 6},
        { (int)(IDCards.DragonWarriorCard), 7},
        { (int)(IDCards.ExecutionerCard), 8},
        { (int)(IDCards.FireCard), 9},
        { (int)(IDCards.HitCard), 10},
        { (int)(IDCards.LightningCard), 11},
        { (int)(IDCards.LightningAssasinCard), 12},
        { (int)(IDCards.MarksmanCard), 13},
        { (int)(IDCards.MusketInfantryCard), 14},
        { (int)(IDCards.PiratesCard), 15},
        { (int)(IDCards.PistolierCard), 16},
        { (int)(IDCards.MinionMeleeCard), 17},
        { (int)(IDCards.MinionSniperCard), 18},
        { (int)(IDCards.BossMeleeCard), 19},
        { (int)(IDCards.BossSniperCard), 20},
        { (int)(IDCards.Turret01Card), 21},
        { (int)(IDCards.Turret02Card), 22},
        { (int)(IDCards.Turret03Card), 23},
        { (int)(IDCards.Turret04Card), 24}
	};
    /// <summary>
    /// Gives each IDItems value one index from 0 to 77 with no gaps, 78 entries in all; a new item
    /// takes the next index, 78.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_ITEMS = new Dictionary<int, int>()
    {
        { (int)(IDItems.BlackMage), 0 },
        { (int)(IDItems.A), 1},
        { (int)(IDItems.BarbedArcherEquipment), 2},

        { (int)(IDItems.BladeSpin), 3},
        { (int)(IDItems.BlessedArmor), 4},
        { (int)(IDItems.BoomBlaster), 5},
        { (int)(IDItems.Cavalry), 6},
        { (int)(IDItems.CelestialBow), 7},
        { (int)(IDItems.DragonLore), 8},

        { (int)(IDItems.DragonWarrior), 9},
        { (int)(IDItems.Fire), 10},
        { (int)(IDItems.IceStaff), 11},
        { (int)(IDItems.MagicArrow), 12},
        { (int)(IDItems.Marksman), 13},
        { (int)(IDItems.MasterArcher), 14},

        { (int)(IDItems.Mechanismo), 15},
        { (int)(IDItems.NinjaAssassin), 16},
        { (int)(IDItems.NobleGown), 17},
        { (int)(IDItems.ProductionMedal), 18},
        { (int)(IDItems.RageHammer), 19},

        { (int)(IDItems.ShadowKissOfDeath), 20},
        { (int)(IDItems.SkeletonKeyToDungeon), 21},
        { (int)(IDItems.TheMetronomeBrigade), 22},
        { (int)(IDItems.TorrentOfFireEquipment), 23},
        { (int)(IDItems.TotalControl), 24},

        { (int)(IDItems.LightningCross), 25},
        { (int)(IDItems.HotDog), 26},
        { (int)(IDItems.GreatBush), 27},
        { (int)(IDItems.SheilDrops), 28},
        { (int)(IDItems.TaxCollector), 29},
        { (int)(IDItems.CutTheGordianKnot), 30},

        { (int)(IDItems.Black), 31},
        { (int)(IDItems.Bazooka), 32},
        { (int)(IDItems.BOW), 33},
        { (int)(IDItems.CandyLine), 34},
        { (int)(IDItems.Cavalry1), 35},
        { (int)(IDItems.DemonSea), 36},
        { (int)(IDItems.DragonDance), 37},
        { (int)(IDItems.DragonHunter), 38},

        { (int)(IDItems.FireBreathe), 39},
        { (int)(IDItems.GhoulArmor), 40},
        { (int)(IDItems.Hammer), 41},
        { (int)(IDItems.Icestaff), 42},
        { (int)(IDItems.Marksman1), 43},
        { (int)(IDItems.MasterArcher1), 44},

        { (int)(IDItems.Mechanismo1), 45},
        { (int)(IDItems.NightmareDreams), 46},
        { (int)(IDItems.OfficerCloth), 47},
        { (int)(IDItems.Rifle), 48},
        { (int)(IDItems.Rifle1), 49},

        { (int)(IDItems.Rope), 50},
        { (int)(IDItems.ShadowMask), 51},
        { (int)(IDItems.Sticker), 52},
        { (int)(IDItems.SuperHost), 53},
        { (int)(IDItems.TorrentOfFire), 54},

        { (int)(IDItems.TrainingCup), 55},
        { (int)(IDItems.BOW1), 56},
        { (int)(IDItems.GreatBush1), 57},

        { (int)(IDItems.Gunshot), 58},
        { (int)IDItems.ArrowNew, 59},
        { (int)IDItems.Marksman2, 60},
        { (int)IDItems.Marksman3, 61},
        { (int)IDItems.MasterArcher2, 62},
        { (int)IDItems.MasterArcher3, 63},

        { (int)IDItems.Fusion19, 64},
        { (int)IDItems.Fusion20, 65},
        { (int)IDItems.BowNew, 66},
        { (int)IDItems.Hammer2, 67},
        { (int)IDItems.Icestaff2, 68},

        { (int)IDItems.Icestaff3, 69},
        { (int)IDItems.Bomber8, 70},
        { (int)IDItems.IceBomb, 71},
        { (int)IDItems.Missle9, 72},
        { (int)IDItems.IceBomb1, 73},

        { (int)IDItems.Boot, 74},
        { (int)IDItems.CloseDistance, 75},
        { (int)IDItems.Hat, 76},
        { (int)IDItems.Silent, 77},
    };

    /// <summary>
    /// Six tower upgrade types mapped to indexes 0 to 5.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_TOWER_UPGRADE = new Dictionary<int, int>()
    {
        { (int)(IDTowerUpgrade.AttackDamageSpotUpgrade), 0 },
        { (int)(IDTowerUpgrade.ManaIncreaseSpeedSpotUpgrade), 1 },
        { (int)(IDTowerUpgrade.TowerHpSpotUpgrade), 2 },
        { (int)(IDTowerUpgrade.GateAttackSpotUpgrade), 3 },
        { (int)(IDTowerUpgrade.HeroCoolDownSpotUpgrade), 4 },
        { (int)(IDTowerUpgrade.GoldIncreaseSpeedSpotUpgrade), 5 },
	};

    /// <summary>
    /// Identity table: keys 0 to 15 map to themselves, so key 7 gives 7; any key outside that range
    /// throws on indexer lookup.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_BASE_DATA = new Dictionary<int, int>()
    {
        { 0, 0 },
        { 1, 1 },
        { 2, 2 },
        { 3, 3 },
        { 4, 4 },
        { 5, 5 },
        { 6, 6 },
        { 7, 7 },
        { 8, 8 },
        { 9, 9 },
        { 10, 10 },
        { 11, 11 },
        { 12, 12 },
        { 13, 13 },
        { 14, 14 },
        { 15, 15 },
    };

    /// <summary>
    /// Daily quest indexes are not in the order the entries are written: BattleWithAI gives 0 and
    /// BattleWithRealPlayer gives 1. The fourteen values cover 0 to 13, each once.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_DAILY_QUEST = new Dictionary<int, int>()
    {
        { (int)(QuestType.BattleWithRealPlayer) , 1},
        { (int)(QuestType.BattleWithAI), 0 },
        { (int)(QuestType.BattleWithHardcore) , 8},
        { (int)(QuestType.BattleCoop1x1) , 13},
        { (int)(QuestType.IncreaseItemLvl) , 4},
        { (int)(QuestType.FusionItem) , 3},
        { (int)(QuestType.FusionMaterial) , 2},
        { (int)(QuestType.OpenLootBox) , 5},
        { (int)(QuestType.FarmMonster) , 12},
        { (int)(QuestType.WinWithoutFailQuest) , 11},
        { (int)(QuestType.UnlockNewItem) , 7},
        { (int)(QuestType.UnlockNewHero) , 6},
        { (int)(QuestType.UseCoinOrSilver) , 10},
        { (int)(QuestType.UpgradeSkillLvl) , 9},
    };

    /// <summary>
    /// Keys are the QuestType value plus 1000, so a caller must add that offset first: OpenLootBox
    /// is found under its value + 1000 and gives 5. The ten quest types here get the same index
    /// they have in HASH_ID_DAILY_QUEST; the other four daily types have no entry.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_PROCESS_QUEST = new Dictionary<int, int>()
    {
        { (int)(QuestType.OpenLootBox) + 1000 , 5},
        { (int)(QuestType.BattleWithHardcore) + 1000 , 8},
        { (int)(QuestType.UpgradeSkillLvl) + 1000 , 9},
        { (int)(QuestType.UnlockNewHero) + 1000 , 6},
        { (int)(QuestType.UnlockNewItem) + 1000 , 7},
        { (int)(QuestType.FusionMaterial) + 1000 , 2},
        { (int)(QuestType.BattleWithRealPlayer) + 1000 , 1},
        { (int)(QuestType.BattleWithAI) + 1000, 0 },
        { (int)(QuestType.IncreaseItemLvl) + 1000 , 4},
        { (int)(QuestType.FusionItem) + 1000 , 3},
    };

}
