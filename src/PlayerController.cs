/*
 * Holds one side's battle state: card hero ids with their computed stats, spawned characters,
 * towers and mana. InitStatic wires the scene, the spawn point and the aura controller, runs the
 * overridable card, mana and skill-builder setup in that order, then subscribes to the start-game
 * event. Update does nothing until that event fires or after EndGame. In between, mana regenerates
 * toward the current cap and the state controller ticks. Only player 0 pushes mana changes to the
 * UI.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerController : MonoBehaviour
{
    /// <summary>
    /// Index into listTower that picks this player's tower; player 0 is also the side whose mana
    /// reaches the UI.
    /// </summary>
    public int idPlayer;
    public bool isEndgame;
    public bool isStartGame;

    [Header("Mana")]
    public int maxManaAllow;
    public int currentMaxMana;
    public int numberUpgradeMana = 1;
    public int costUpgradeMana;
    public float currentMana;
    public float speedMana;

    public List<int> listIdCardBattle = new List<int>();
    public Dictionary<int, AttributeCharacterShow> dicDataCharacter = new Dictionary<int, AttributeCharacterShow>();
    public List<BaseCharacterController> listCharacter = new List<BaseCharacterController>();
    public List<TowerController> listTower;

    public SceneGameController sceneManager { get; set; }
    public DataController dataController { get; set; }
    public StatePlayerController stateController { get; set; }
    public SkillAuraController skillAuraController { get; set; }
    public BaseSkillSpecialBuilder skillBuilder { get; set; }
    public Transform pointSpawner { get; set; }
    public Vector3 posTouch { get; set; }

    protected Vector3 tempVector3 = new Vector3(0, 0, 0);
    /// <summary>
    /// The mana range between start and end is split into this many equal upgrade steps.
    /// </summary>
    protected const int NUMBER_UPGRADE_MANA = 10;

    public virtual void InitStatic(SceneGameController sceneManager)
    {
        this.sceneManager = sceneManager;
        dataController = DataController.Instance;
        // listTower and pointSpawner must be set before the Init steps, because InitMana and the
        // subclasses read listTower[idPlayer].
        listTower = sceneManager.listTowerActiveController;
        pointSpawner = listTower[idPlayer].pointSpawn;
        skillAuraController = gameObject.AddComponent<SkillAuraController>();
        skillAuraController.Init(this);
        InitCardBattle();
        InitMana(listTower[idPlayer]);
        InitSkillBuilder();
        EventGamePlayManager.instance.SendRequestStartGame += StartGame;
    }

    protected virtual void InitCardBattle()
    {
        HeroCrew crew = dataController.userController.GetCurrentHeroDeck();
        for (int i = 0; i < crew.crew.Length; i++)
        {
            int idHero = (int)crew.crew[i];
            listIdCardBattle.Add(idHero);
            // NONE slots still enter listIdCardBattle but get no stats, and a hero listed twice
            // gets its stats computed once.
            if (idHero != (int)IDHeroes.NONE && !dicDataCharacter.ContainsKey(idHero))
            {
                dicDataCharacter.Add(idHero, GetParameterCharacter(idHero));
            }
        }
    }

    protected virtual void InitMana(TowerController tower)
    {
        SetMana(tower.startMana, tower.endMana, tower.increaseManaWithSecond);
    }

    protected void SetMana(int startMana, int endMana, int increaseManaWithSecond)
    {
        currentMana = 0;
        currentMaxMana = startMana;
        maxManaAllow = endMana;
        // Integer division: start 10 and end 55 give a step of 45 / 10 = 4, and the remainder is
        // dropped.
        costUpgradeMana = (endMana - startMana) / NUMBER_UPGRADE_MANA;
        numberUpgradeMana = 1;
        speedMana = increaseManaWithSecond;
    }

    protected virtual void InitSkillBuilder()
    {
        GameObject prefab = dataController.dataResourceIngame.listSkillBuilder[dataController.userController.CurrentSkill];
        skillBuilder = Instantiate(prefab, transform).GetComponent<BaseSkillSpecialBuilder>();
        skillBuilder.Init(this, dataController);
    }

    protected virtual void Update()
    {
        if (!isStartGame || isEndgame)
        {
            return;
        }
        if (currentMana < currentMaxMana)
        {
            // Comparing integer parts before and after the step lets the state event fire only
            // when a whole mana point is crossed.
            int oldMana = (int)currentMana;
            currentMana = Mathf.Min(currentMana + speedMana * Time.deltaTime, currentMaxMana);
            UpdateViewMana(oldMana != (int)currentMana);
        }
        if (stateController != null)
        {
            stateController.UpdateState();
        }
    }

    private void StartGame()
    {
        isStartGame = true;
    }

    protected void UpdateViewMana(bool isChangeState)
    {
        if (idPlayer != 0)
        {
            return;
        }
        // The text update is sent on every call, while the state event also needs isChangeState.
        EventGamePlayManager.SendUpdateTxtMana(currentMana);
        if (isChangeState)
        {
            EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
        }
    }

    public virtual void RequestSpawnHeroes(int idCharacter, int index)
    {
    }

    public void UpGradeMaxManaCurrent()
    {
        // Cost grows with each upgrade: with a step of 4, the first costs 4, the second 8, the
        // third 12.
        int cost = costUpgradeMana * numberUpgradeMana;
        if (isEndgame || currentMana < cost || currentMaxMana >= maxManaAllow)
        {
            return;
        }
        currentMana -= cost;
        numberUpgradeMana++;
        // Each upgrade raises the cap by one step, clamped to maxManaAllow, and adds one mana per
        // second to regeneration.
        currentMaxMana = Mathf.Min(currentMaxMana + costUpgradeMana, maxManaAllow);
        speedMana++;
        if (idPlayer == 0)
        {
            EventGamePlayManager.instance.SendUpdateCurrentMaxMana(currentMaxMana, numberUpgradeMana);
        }
        UpdateViewMana(true);
    }

    public void EndGame()
    {
        isEndgame = true;
    }

    public AttributeCharacterShow GetParameterCharacter(int id)
    {
        HeroesInventory hero = dataController.userController.GetHeroInventory(id);
        // The profile's levelRarity minus one is passed as the rarity index.
        return GetParameterCharacter(id, hero.level, hero.star, hero.levelRarity - 1, hero.levelSkill, hero.GetCurrentComboState());
    }

    public AttributeCharacterShow GetParameterCharacter(int idHero, int level, int star, int rarityIndex, int[] levelSkills, ComboSkillState comboSkillState)
    {
        ShopDataCharacter data = dataController.GetShopDataHeroes(idHero);
        AttributeCharacterShow bonus = new AttributeCharacterShow();
        // Item, level, rarity and active-skill bonuses are summed into one attribute set before
        // they are applied to the base shop stats.
        bonus.AddAttribute(dataController.GetBonusItems(idHero, star, comboSkillState));
        bonus.AddAttribute(dataController.GetBonusLevel(idHero, level));
        bonus.AddAttribute(dataController.GetBonusRarity(idHero, rarityIndex));
        bonus.AddAttribute(dataController.GetBonusActiveSkills(idHero, star, levelSkills, true));

        AttributeCharacterShow parameter = new AttributeCharacterShow();
        parameter.hp = data.health + bonus.hp;
        parameter.speed = data.moveSpeed + bonus.speed;
        // Cost and cooldown bonuses are subtracted, so a positive bonus lowers them; the other
        // stats add their bonus.
        parameter.manaCost = data.manaCost - bonus.manaCost;
        parameter.countDownSpawn = data.timeCountDownSpawn - bonus.countDownSpawn;
        parameter.countDownUtil = data.timeCountDownSkillSpecial - bonus.countDownUtil;
        parameter.s1Ranger = data.rangeDetectAttackShort + bonus.s1Ranger;
        parameter.s2ranger = data.rangeDetectAttackLong + bonus.s2ranger;
        parameter.s3Ranger = data.rangeDetectAttackSpecial + bonus.s3Ranger;
        parameter.s1Dame = data.damageAttackShort + bonus.s1Dame;
        parameter.s2Dame = data.damageAttackLong + bonus.s2Dame;
        parameter.s3dame = data.damageAttackSpecial + bonus.s3dame;
        // star and levelSkill come only from the summed bonus, with no base value.
        parameter.star = bonus.star;
        parameter.levelSkill = bonus.levelSkill;
        return parameter;
    }
}
