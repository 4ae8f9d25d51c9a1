/*
 * Spawns heroes for this player. It checks and pays the mana cost, places the hero's spawn number
 * of pooled characters at the spawn point with auto attack off, then plays the tower animation and
 * reports the new mana and the card slot through events.
 */
using UnityEngine;

public class MineController : PlayerController
{
    public override void RequestSpawnHeroes(int idCharacter, int index)
    {
        if (isEndgame)
        {
            return;
        }

        int id = DataConfig.HASH_ID_HEORES[idCharacter];
        // After the game has ended, or with too little mana, it returns without sending either
        // event.
        if (currentMana < dicDataCharacter[idCharacter].manaCost)
        {
            return;
        }

        currentMana -= dicDataCharacter[idCharacter].manaCost;

        for (int i = 0; i < dataController.shopdataController.listDataHeroes[id].spawnNumber; i++)
        {
            BaseCharacterController character = ObjectPoolManager.instance.SpawnCharacter(idCharacter);
            // Each copy is shifted by up to 0.1 on x, so the copies do not overlap exactly.
            float tempRandomX = Random.Range(-0.1f, 0.1f);
            tempVector3 = pointSpawner.position;
            tempVector3.x += tempRandomX;
            character.mtrans.position = tempVector3;
            character.mGameObj.SetActive(true);
            character.Init(this);
            character.stateParameter.isAttackAuto = false;
            listCharacter.Add(character);
        }

        listTower[0].AniSpawnEnemy();

        // Mana is sent as an int, so the fraction is dropped; for example, 47.8 becomes 47.
        EventGamePlayManager.instance.SendUpdateStateMana((int)currentMana);
        EventGamePlayManager.instance.SendResponseSpawnHeroes(index);
    }
}
