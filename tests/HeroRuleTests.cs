/*
 * Sets up single fights between chosen heroes in campaign level battles and checks hero rules: the
 * three magic skills, tapping a hero for its special, star-four passives, auras, knockback and how
 * attack targets are picked. Battle chooses the magic skill before the scene loads, and Spawn
 * places a hero of a chosen id, star and x position for either player. Player 0 is the user and
 * player 1 the enemy, so for player 0 "ahead" means a larger x. FirstHit waits for the first
 * damage on a target, and Decides reads the attack decider's choice.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class HeroRuleTests
{
    const string UI = "CanvasBattle/";

    /// <summary>
    /// CurrentSkill is written before the scene loads; the tests use 0 for fire, 1 for charge and 2
    /// for recovery.
    /// </summary>
    static SceneCampaignController Battle(int skill, int level = 0)
    {
        PlayerPrefs.DeleteAll();
        PlayerPrefs.SetInt("tutorialLevel0", 1);
        Program.Start();
        DataController.Instance.userController.CurrentSkill = skill;
        GameMannager.currentLevelCampaignId = level;
        GameMannager.levelDifficult = LevelDifficult.NORMAL;
        GameMannager.currentLevelReward = DataController.Instance.shopdataController.GetChapterByIdLvl(level).GetLvlById(level).rewardNormal;
        GameMannager.LoadSceneWithLoading(GameMannager.nameSceneGamePlay);
        Program.Execute("wait 1.5");
        return (SceneCampaignController)SceneGameController.instance;
    }

    /// <summary>
    /// The star is written to the user's hero inventory before spawning, and a missing
    /// dicDataCharacter entry is filled from GetParameterCharacter so that its manaCost can be
    /// read.
    /// </summary>
    static BaseCharacterController Spawn(PlayerController player, int idHero, float x, int star = 0)
    {
        DataController.Instance.userController.GetHeroInventory(idHero).star = star;
        if (!player.dicDataCharacter.ContainsKey(idHero))
            player.dicDataCharacter[idHero] = player.GetParameterCharacter(idHero);
        // Mana is set to exactly the hero's cost, so one spawn can always be paid for.
        player.currentMana = player.dicDataCharacter[idHero].manaCost;
        player.RequestSpawnHeroes(idHero, 0);
        // The new hero is taken as the last in listCharacter, which assumes RequestSpawnHeroes
        // appends it there.
        BaseCharacterController hero = player.listCharacter[player.listCharacter.Count - 1];
        hero.mtrans.position = new Vector3(x, 0, 0);
        return hero;
    }

    /// <summary>
    /// Polls every 0.1 seconds for up to 50 rounds, about 5 seconds, and returns the hp lost in the
    /// first change, or 0 if nothing hit.
    /// </summary>
    static float FirstHit(BaseCharacterController target)
    {
        float hp = target.infoParameter.hp;
        for (int i = 0; i < 50 && target.infoParameter.hp == hp; i++)
            Program.Execute("wait 0.1");
        return hp - target.infoParameter.hp;
    }

    /// <summary>
    /// The cast requires a campaign player, and ActiveNewTower receives one entry per id with only
    /// idHeores set.
    /// </summary>
    static void Roster(PlayerController enemy, params int[] ids)
    {
        List<InfoCharacterLevelCampaign> list = new List<InfoCharacterLevelCampaign>();
        foreach (int id in ids)
            list.Add(new InfoCharacterLevelCampaign { idHeores = (IDHeroes)id });
        ((PlayerCampaignController)enemy).ActiveNewTower(list);
    }

    static bool Decides(BaseCharacterController hero, BaseCharacterController target)
    {
        // A decision counts only when the decider has decided and its target point equals this
        // target's hit point.
        return hero.stateController.attackEnemyDecide.IsDecide() && hero.infoParameter.posTarget == target.publicInfo.pointByHit.position;
    }

    /// <summary>
    /// The upgrade's current level indexes the spell's listInfoUpdate, so Spell(0, 3) is spell 0's
    /// value at upgrade 3's level.
    /// </summary>
    static float Spell(int index, int idUpgrade)
    {
        int level = DataController.Instance.userController.listTowerUpgrader[idUpgrade].level;
        return DataController.Instance.shopdataController.listDataMagicSpell[index].listInfoUpdate[level];
    }

    [Fact]
    public void FireSpellSpendsTheBullOnEnemiesOrOnTheTower()
    {
        SceneCampaignController scene = Battle(0);
        TowerController tower = scene.listTowerEnemy[0];
        // The first cast has no enemy hero to hit, and the 30 second wait lets the skill be used
        // again.
        Program.Execute("click " + UI + "MagicSkill/BtnSkill");
        Program.Execute("wait 30");
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, 6);
        Program.Execute("click " + UI + "MagicSkill/BtnSkill");
        Program.Execute("wait 2");
        // An enemy hero present takes spell 0's damage, and the tower stays untouched.
        Assert.Equal(enemy.infoParameter.hpMax - Spell(0, 3), enemy.infoParameter.hp);
        Assert.Equal(tower.hpMax, tower.hpCurrent);

        enemy.AddHP(-enemy.infoParameter.hpMax);
        Program.Execute("wait 30");
        Program.Execute("click " + UI + "MagicSkill/BtnSkill");
        Program.Execute("wait 3");
        // With no enemy hero left, the cast hits the tower for spell 1's value.
        Assert.Equal(tower.hpMax - Spell(1, 3), tower.hpCurrent);
    }

    [Fact]
    public void ChargeSpellReadiesTheSpecialOfEveryOwnHero()
    {
        SceneCampaignController scene = Battle(1);
        Program.Execute("wait 30");
        BaseCharacterController hero = Spawn(scene.listPlayerController[0], 60, 2);
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, 9);
        Program.Execute("click " + UI + "MagicSkill/BtnSkill");
        // Only the player's own heroes become ready for their special and show the active-skill
        // effect; the enemy hero does not.
        Assert.True(hero.stateParameter.isAbleSkillSpecial);
        Assert.True(hero.publicInfo.objFxActiveSkill.activeSelf);
        Assert.False(enemy.stateParameter.isAbleSkillSpecial);
    }

    [Fact]
    public void RecoverySpellHealsOwnHeroesAndResetsTheCards()
    {
        SceneCampaignController scene = Battle(2);
        Program.Execute("wait 30");
        Program.Execute("click " + UI + "Cards/Card3");
        BaseCharacterController hero = scene.listPlayerController[0].listCharacter[0];
        hero.AddHP(-100);
        // A second Card3 click right after the first spawns nothing.
        Program.Execute("click " + UI + "Cards/Card3");
        Assert.Single(scene.listPlayerController[0].listCharacter);
        Program.Execute("click " + UI + "MagicSkill/BtnSkill");
        // The recovery cast heals the hero to full, and afterwards Card3 spawns again.
        Assert.Equal(hero.infoParameter.hpMax, hero.infoParameter.hp);
        Program.Execute("click " + UI + "Cards/Card3");
        Assert.Equal(2, scene.listPlayerController[0].listCharacter.Count);
    }

    [Fact]
    public void APlayersHeroDoesItsSpecialWhenTapped()
    {
        SceneCampaignController scene = Battle(0);
        Program.Execute("wait 5");
        Program.Execute("click " + UI + "Cards/Card3");
        BaseCharacterController hero = scene.listPlayerController[0].listCharacter[0];
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 50, 9);
        Program.Execute("wait 4.5");
        Assert.True(hero.stateParameter.isAbleSkillSpecial);
        // The enemy's special is forced ready, so tapping its object shows that a tap on an enemy
        // hero does not use its special.
        enemy.stateParameter.isAbleSkillSpecial = true;
        Program.Execute("click SceneCampaign/Archer(Clone)");
        Assert.True(enemy.stateParameter.isAbleSkillSpecial);

        // Tapping the player's own hero uses its special: it enters attackState, plays "attack3"
        // and matches the touch position.
        Program.Execute("click SceneCampaign/Hit(Clone)");
        Assert.False(hero.stateParameter.isAbleSkillSpecial);
        Assert.Same(hero.stateController.attackState, hero.stateController.currentState);
        Assert.Equal("attack3", hero.aniController.aniSkeleton.state.GetCurrent(0).Animation.Name);
        Assert.Equal(hero.mtrans.position, scene.listPlayerController[0].posTouch);
    }

    [Fact]
    public void ArcherCriticalHitsDoubleItsDamageFromStarFour()
    {
        SceneCampaignController scene = Battle(0);
        BaseCharacterController archer = Spawn(scene.listPlayerController[0], 50, 3, 4);
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, 3.5f);
        // The enemy's hp is raised so that it survives long enough to be hit.
        enemy.infoParameter.hp = 100000;
        // The bonus is set to 101, and the test expects the very first hit to be critical at this
        // value.
        archer.dataCharacter.listBonousActiveSkills[3].parameter = 101;
        Assert.Equal(2 * archer.infoParameter.damageShort, FirstHit(enemy));
        // At star 3 the same bonus must no longer double the hit.
        archer.infoParameter.star = 3;
        Assert.Equal(archer.infoParameter.damageShort, FirstHit(enemy));
    }

    [Fact]
    public void RoguesDodgeSomeHitsOnlyAtStarFour()
    {
        SceneCampaignController scene = Battle(0);
        BaseCharacterController dodger = Spawn(scene.listPlayerController[0], 60, 2, 4);
        BaseCharacterController plain = Spawn(scene.listPlayerController[0], 60, 2, 3);
        // Fifty hits of 1 each: the plain rogue must lose exactly 50, and the star-4 rogue between
        // 1 and 49, so at least one hit is dodged and at least one lands.
        for (int i = 0; i < 50; i++)
        {
            dodger.AddHP(-1);
            plain.AddHP(-1);
        }
        Assert.Equal(plain.infoParameter.hpMax - 50, plain.infoParameter.hp);
        Assert.InRange(dodger.infoParameter.hp, dodger.infoParameter.hpMax - 49, dodger.infoParameter.hpMax - 1);
    }

    [Fact]
    public void WolfKnightIsRebornOnceAtStarFour()
    {
        SceneCampaignController scene = Battle(0);
        PlayerController player = scene.listPlayerController[0];
        player.dicDataCharacter[68] = player.GetParameterCharacter(68);
        BaseCharacterController wolf = Spawn(player, 68, 2, 4);
        BaseCharacterController plain = Spawn(player, 68, 2, 3);
        wolf.AddHP(-wolf.infoParameter.hpMax);
        plain.AddHP(-plain.infoParameter.hpMax);
        // A lethal hit on the star-4 wolf leaves it alive at hpMax × rate / 100, so with 800 hpMax
        // and a rate of 25 it has 200 hp.
        Assert.Equal(wolf.infoParameter.hpMax * wolf.GetRateUpSkillPassive(4) / 100f, wolf.infoParameter.hp);
        Assert.False(wolf.stateParameter.isDie);
        Assert.True(plain.stateParameter.isDie);

        // The second lethal hit kills it, so rebirth happens only once.
        wolf.AddHP(-wolf.infoParameter.hpMax);
        Assert.True(wolf.stateParameter.isDie);
    }

    [Fact]
    public void DwaftHumterAuraStrengthensAlliesWhileItLives()
    {
        SceneCampaignController scene = Battle(0);
        BaseCharacterController before = Spawn(scene.listPlayerController[0], 60, 2);
        float damage = before.infoParameter.damageShort;
        BaseCharacterController hunter = Spawn(scene.listPlayerController[0], 63, 2, 4);
        BaseCharacterController after = Spawn(scene.listPlayerController[0], 60, 2);
        // The aura adds the ally's base damageAttackShort times the hunter's bonus, so a base of
        // 20 and a bonus of 0.1 add 2.
        float aura = before.dataCharacter.damageAttackShort * hunter.dataCharacter.listBonousActiveSkills[3].parameter;
        Assert.Equal(damage + aura, before.infoParameter.damageShort, 3);
        Assert.Equal(damage + aura, after.infoParameter.damageShort, 3);
        // The hunter's own damage is expected to stay at its s1Dame, without the aura.
        Assert.Equal(scene.listPlayerController[0].GetParameterCharacter(63).s1Dame, hunter.infoParameter.damageShort);

        hunter.AddHP(-hunter.infoParameter.hpMax);
        // Two seconds after the hunter dies the bonus must be gone from allies spawned earlier.
        Program.Execute("wait 2");
        Assert.Equal(damage, before.infoParameter.damageShort, 3);
    }

    [Fact]
    public void CentaurChargeKnocksBackEnemiesThatDoNotResist()
    {
        SceneCampaignController scene = Battle(0);
        BaseCharacterController centaur = Spawn(scene.listPlayerController[0], 55, 3);
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, 4);
        centaur.ChargeFullTimeSkillSpecial();
        // The centaur's object is clicked to trigger its charged special; the enemy at x 4 must be
        // pushed past 4.5.
        Program.Execute("click SceneCampaign/Cavalry(Clone)");
        Program.Execute("wait 0.5");
        Assert.True(enemy.mtrans.position.x > 4.5f);

        // With isResistance set, the enemy must not be pushed any further.
        enemy.dataCharacter.isResistance = true;
        float x = enemy.mtrans.position.x;
        centaur.ChargeFullTimeSkillSpecial();
        Program.Execute("click SceneCampaign/Cavalry(Clone)");
        Program.Execute("wait 0.5");
        Assert.True(enemy.mtrans.position.x <= x);
    }

    [Fact]
    public void DragonBreathEndsWithItsShortAttack()
    {
        SceneCampaignController scene = Battle(0);
        // Ending the enemy player leaves no heroes to block the dragon.
        scene.listPlayerController[1].EndGame();
        TowerController tower = scene.listTowerEnemy[0];
        BaseCharacterController dragon = Spawn(scene.listPlayerController[0], 53, tower.mtrans.position.x - 1);
        float hp = tower.hpCurrent;
        for (int i = 0; i < 50 && tower.hpCurrent == hp; i++)
            Program.Execute("wait 0.1");
        // One second after the first damage, the tower's total loss must equal a single short
        // attack.
        Program.Execute("wait 1");
        Assert.Equal(hp - dragon.infoParameter.damageShort, tower.hpCurrent);
    }

    [Fact]
    public void ChampionSpecialSparesItsOwnTower()
    {
        SceneCampaignController scene = Battle(0);
        TowerController own = scene.listTowerActiveController[0];
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, own.mtrans.position.x + 1.8f);
        BaseCharacterController champion = Spawn(scene.listPlayerController[0], 64, own.mtrans.position.x + 1);
        enemy.infoParameter.hp = 100000;
        // With the enemy dealing no damage, any loss of the player's own tower could come only
        // from the champion's special.
        enemy.infoParameter.damageShort = 0;
        champion.stateParameter.isAttackAuto = true;
        champion.ChargeFullTimeSkillSpecial();
        Assert.Equal(champion.infoParameter.damageSpecial, FirstHit(enemy));
        Program.Execute("wait 1");
        Assert.Equal(own.hpMax, own.hpCurrent);
    }

    [Fact]
    public void WolfKnightIsHeldOnlyByAResistantEnemyWithinReach()
    {
        SceneCampaignController scene = Battle(0);
        BaseCharacterController wolf = Spawn(scene.listPlayerController[0], 68, 2);
        BaseCharacterController enemy = Spawn(scene.listPlayerController[1], 60, 2.8f);
        Spawn(scene.listPlayerController[1], 50, 14).dataCharacter.isResistance = true;
        enemy.infoParameter.hp = 100000;
        FirstHit(enemy);
        // The wolf starts at 2 with the enemy at 2.8, and after the first hit it must stand at
        // 2.2.
        Assert.Equal(2.2f, wolf.mtrans.position.x, 3);
    }

    [Fact]
    public void AnEnemyArrowFacesTheWayItFlies()
    {
        SceneCampaignController scene = Battle(0, 2);
        Spawn(scene.listPlayerController[0], 53, 4);
        Spawn(scene.listPlayerController[1], 55, 8);
        // Polls every 0.02 seconds for up to 250 rounds, about 5 seconds, until a centaur arrow
        // exists.
        for (int i = 0; i < 250 && Object.FindObjectsOfType<ArrowCentaur>().Length == 0; i++)
            Program.Execute("wait 0.02");
        ArrowCentaur arrow = Object.FindObjectsOfType<ArrowCentaur>()[0];
        // The enemy's arrow flies toward a smaller x and must be mirrored, with scale x of -1.
        Assert.True(arrow.rig2d.velocity.x < 0);
        Assert.Equal(-1, arrow.transform.localScale.x);
    }

    [Fact]
    public void HeroesAttackTheGroundEnemyBeyondANearerFlyer()
    {
        SceneCampaignController scene = Battle(0);
        PlayerController mine = scene.listPlayerController[0];
        // Ids 62 and 60 are registered with the enemy through ActiveNewTower before those heroes
        // are spawned.
        Roster(scene.listPlayerController[1], 62, 60);
        BaseCharacterController flyer = Spawn(scene.listPlayerController[1], 62, 0);
        BaseCharacterController ground = Spawn(scene.listPlayerController[1], 60, 0);
        // hero id, the flyer's and the ground enemy's distance ahead
        float[][] cases = { new[] { 51, 0.5f, 1 }, new[] { 63, 0.5f, 1 }, new[] { 64, 0.5f, 1 }, new[] { 72, 2.7f, 3.2f } };
        foreach (float[] c in cases)
        {
            // Each hero stands at x 2, with the flyer and the ground enemy placed that far ahead,
            // and the ground enemy must be picked; heroes from earlier cases stay on the field.
            BaseCharacterController hero = Spawn(mine, (int)c[0], 2);
            flyer.mtrans.position = new Vector3(2 + c[1], 0, 0);
            ground.mtrans.position = new Vector3(2 + c[2], 0, 0);
            Assert.True(Decides(hero, ground), "hero " + c[0]);
        }
    }

    [Fact]
    public void AttackDecidersKeepTheNearestEnemyAheadPastOnesBehindOrFarther()
    {
        SceneCampaignController scene = Battle(0);
        PlayerController enemy = scene.listPlayerController[1];
        // Ids 50, 54, 64 and 72 are registered with the enemy through ActiveNewTower before the
        // case heroes are spawned.
        Roster(enemy, 50, 54, 64, 72);
        BaseCharacterController ahead = Spawn(scene.listPlayerController[0], 60, 0);
        BaseCharacterController behind = Spawn(scene.listPlayerController[0], 60, 0);
        BaseCharacterController farther = Spawn(scene.listPlayerController[0], 60, 0);
        // hero id, the nearest and the farther enemy's distance ahead, special ready
        float[][] cases = { new[] { 50, 3, 5f, 0 }, new[] { 50, 3, 5f, 1 }, new[] { 54, 1, 2.5f, 1 }, new[] { 64, 2, 2.4f, 1 }, new[] { 72, 3.6f, 3.9f, 1 } };
        foreach (float[] c in cases)
        {
            // The case hero belongs to the enemy and stands at x 8, so its "ahead" is a smaller x;
            // in case { 54, 1, 2.5, 1 } the nearest hero is at 7, the farther at 5.5 and the one
            // behind at 8.5.
            BaseCharacterController hero = Spawn(enemy, (int)c[0], 8);
            if (c[3] == 1)
                hero.ChargeFullTimeSkillSpecial();
            ahead.mtrans.position = new Vector3(8 - c[1], 0, 0);
            behind.mtrans.position = new Vector3(8.5f, 0, 0);
            farther.mtrans.position = new Vector3(8 - c[2], 0, 0);
            Assert.True(Decides(hero, ahead), "hero " + c[0]);
            // A charged hero must choose its special attack, and an uncharged one its long attack.
            Assert.Equal(c[3] == 1 ? TypeAttack.ATTACK_SPECIAL : TypeAttack.ATTACK_LONG, hero.infoParameter.typeAttack);
        }
    }
}
