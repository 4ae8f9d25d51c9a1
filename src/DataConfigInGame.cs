/*
 * Holds one static table that maps hero types to weapon indexes.
 */
using System.Collections.Generic;
using UnityEngine;

public class DataConfigInGame {
    /// <summary>
    /// Covers 17 hero types with indexes 0 to 16, in an order unlike the hero table: Marksman gives
    /// 0, Hit 1, Archer 2. Heroes without an entry, such as Assasin, throw on indexer lookup.
    /// </summary>
    public static Dictionary<int, int> HASH_ID_HEROES_WEAPON = new Dictionary<int, int>()
    {
        { (int)(IDHeroes.Archer), 2 },
        { (int)(IDHeroes.Hit), 1},
        { (int)(IDHeroes.Marksman), 0},
        { (int)(IDHeroes.CatapultMage), 3},
        { (int)(IDHeroes.Pirates), 4},
        { (int)(IDHeroes.BossMelee), 5},
        { (int)(IDHeroes.MinionMelee), 6},
        { (int)(IDHeroes.LightningAssasin), 7},
        { (int)(IDHeroes.BlazeBreath), 8},
        { (int)(IDHeroes.Cavalry), 9},
        { (int)(IDHeroes.BarbedArcher), 10},
        { (int)(IDHeroes.Lightning), 11},
        { (int)(IDHeroes.Pistolier), 12},
        { (int)(IDHeroes.Turret01), 13},
        { (int)(IDHeroes.Turret02), 14},
        { (int)(IDHeroes.Turret03), 15},
        { (int)(IDHeroes.Turret04), 16}
    };
}
