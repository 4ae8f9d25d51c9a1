/*
 * Campaign variant of the player controller, where the level design rather than the user's deck
 * supplies heroes, their stats and the mana settings. Card ids are gathered from every tower wave,
 * but only heroes of the active wave can be spawned. ActiveNewTower swaps that wave and rebuilds
 * the stats dictionary. One spawn request spends mana once and places several pooled characters at
 * the spawn point, set to attack automatically.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerCampaignController : PlayerController
{
    private List<InfoCharacterLevelCampaign> listInfoCharacter;

    public override void InitStatic(SceneGameController sceneManager)
    {
        base.InitStatic(sceneManager);
        // Only the campaign player gets a state controller, and the base Update ticks it each
        // frame once it is set.
        stateController = gameObject.AddComponent<StatePlayerController>();
        stateController.Init(this);
    }

    protected override void InitCardBattle()
    {
        // Runs inside base InitStatic, before InitMana, so stats for the first wave are ready as
        // setup continues.
        DesignLevelCampaign design = ((SceneCampaignController)sceneManager).dataLevelDesignCurrent;
        for (int i = 0; i < design.listTowerSpawnCharacter.Count; i++)
        {
            List<InfoCharacterLevelCampaign> listInfo = design.listTowerSpawnCharacter[i].listInfoObj;
            for (int j = 0; j < listInfo.Count; j++)
            {
                int idHero = (int)listInfo[j].idHeores;
                if (!listIdCardBattle.Contains(idHero))
                {
                    listIdCardBattle.Add(idHero);
                }
            }
        }
        // The first tower's wave becomes active right away.
        ActiveNewTower(design.listTowerSpawnCharacter[0].listInfoObj);
    }

    protected override void InitMana(TowerController tower)
    {
        // Mana settings come from the tower's dataTowerBase instead of the tower fields the base
        // class reads.
        SetMana(tower.dataTowerBase.startManaLevel0, tower.dataTowerBase.endManaLevel10, tower.dataTowerBase.increaseManaWithSecond);
    }

    /// <summary>
    /// Left empty, so campaign players get no skill builder prefab.
    /// </summary>
    protected override void InitSkillBuilder()
    {
    }

    public void ActiveNewTower(List<InfoCharacterLevelCampaign> listInfoObj)
    {
        listInfoCharacter = listInfoObj;
        pointSpawner = listTower[idPlayer].pointSpawn;
        dicDataCharacter.Clear();
        for (int i = 0; i < listInfoObj.Count; i++)
        {
            InfoCharacterLevelCampaign info = listInfoObj[i];
            // levelRarity minus one is passed as the rarity index, the same conversion the base
            // profile path applies.
            dicDataCharacter[(int)info.idHeores] = GetParameterCharacter((int)info.idHeores, info.level, info.star, (int)info.levelRarity - 1, info.levelSkills, info.comboSkillState);
        }
    }

    public override void RequestSpawnHeroes(int idCharacter, int index)
    {
        InfoCharacterLevelCampaign info = listInfoCharacter.Find(x => (int)x.idHeores == idCharacter);
        // Heroes not in the active wave, or too costly for the current mana, are ignored. Mana is
        // checked once for the whole group.
        if (isEndgame || info == null || currentMana < dicDataCharacter[idCharacter].manaCost)
        {
            return;
        }
        currentMana -= dicDataCharacter[idCharacter].manaCost;
        int id = DataConfig.HASH_ID_HEORES[idCharacter];
        // The hero's spawnNumber in shop data sets how many copies one request spawns; the small
        // random x offset keeps them from stacking exactly.
        for (int i = 0; i < dataController.shopdataController.listDataHeroes[id].spawnNumber; i++)
        {
            BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idCharacter);
            tempVector3 = pointSpawner.position;
            tempVector3.x += Random.Range(-0.1f, 0.1f);
            character.mtrans.position = tempVector3;
            character.mGameObj.SetActive(true);
            character.Init(this, info);
            character.stateParameter.isAttackAuto = true;
            listCharacter.Add(character);
        }
    }
}
