/*
 * Plays every hero in the table in a level 0 battle and checks that each spawns from its card,
 * uses its special and damages the enemy tower. For each deck the profile is rebuilt in
 * PlayerPrefs, the scene is loaded and the enemy player is ended so that nothing interferes. Each
 * card's heroes are then placed in front of the enemy tower and asked for their special, and the
 * tower's hp is reset so that any loss can be measured. All heroes are killed before the next card
 * is played.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroTests
{
    // The heroes of the hero table, six to a deck; each is spawned by its card, asked for its special and fights the enemy tower.
    static readonly int[][] decks =
    {
        new[] { 50, 51, 52, 53, 54, 55 },
        new[] { 56, 57, 58, 59, 60, 61 },
        new[] { 62, 63, 64, 65, 66, 67 },
        new[] { 68, 69, 70, 71, 72, 73 },
        new[] { 74 },
    };
    // The Knight and HumanWarrior, whose specials deal no damage; every other hero's short and long hits are taken away, so the tower's loss is its special's.
    static readonly int[] specialWithoutDamage = { 51, 56 };

    [Fact]
    public void EveryHeroFromTheDeckUsesItsSpecialAndDamagesTheEnemyTower()
    {
        foreach (int[] deck in decks)
        {
            // Each deck gets a fresh profile whose deck group 0 slots hold its hero ids, with
            // rarity and level set to 1 for each; the one-hero deck leaves the other slots unset.
            PlayerPrefs.DeleteAll();
            PlayerPrefs.SetInt("FirstTime", 1);
            PlayerPrefs.SetInt("tutorialLevel0", 1);
            for (int i = 0; i < deck.Length; i++)
            {
                PlayerPrefs.SetInt("GroupDeck0" + i, deck[i]);
                PlayerPrefs.SetInt("LevelRarity" + deck[i], 1);
                PlayerPrefs.SetInt("LevelHero" + deck[i], 1);
            }
            Program.Start();
            GameMannager.currentLevelCampaignId = 0;
            GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(0).GetLvlById(0).rewardNormal;
            GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
            Program.Execute("wait 1.5");
            SceneCampaignController scene = (SceneCampaignController)SceneGameController.instance;
            PlayerController mine = scene.listPlayerController[0];
            TowerController tower = scene.listTowerEnemy[0];
            // With the enemy player ended, no enemy heroes interfere with the damage check.
            scene.listPlayerController[1].EndGame();
            for (int i = 0; i < deck.Length; i++)
            {
                // Mana is put just below the cap and 0.1 seconds pass before the card is clicked.
                mine.currentMana = mine.currentMaxMana - 0.5f;
                Program.Execute("wait 0.1");
                Program.Execute("click CanvasBattle/Cards/Card" + i);
                // A card may spawn several heroes, and all of them must carry the deck's id, so
                // the heroes killed in the previous round must already be gone from the list.
                Assert.NotEmpty(mine.listCharacter);
                foreach (BaseCharacterController hero in mine.listCharacter)
                {
                    Assert.Equal(deck[i], hero.idCharacter);
                    hero.mtrans.position = tower.mtrans.position - new Vector3(1, 0, 0);
                    hero.stateParameter.isRequestActiveSkillSpecial = true;
                    if (System.Array.IndexOf(specialWithoutDamage, deck[i]) < 0)
                        hero.infoParameter.damageShort = hero.infoParameter.damageLong = 0;
                }
                // The tower's hp is reset for each card, so any loss comes from this card's
                // heroes.
                tower.hpCurrent = 10000;
                Program.Execute("wait 6");
                Assert.True(tower.hpCurrent < 10000, "hero " + deck[i] + " dealt no damage");
                // The list is copied so that SetDie can change listCharacter while the loop runs.
                foreach (BaseCharacterController hero in new List<BaseCharacterController>(mine.listCharacter))
                {
                    Assert.False(hero.stateParameter.isRequestActiveSkillSpecial, "hero " + deck[i] + " did not use its special");
                    hero.characterBehaviorController.SetDie();
                }
            }
        }
    }
}
