/*
 * The default AI state for a computer player. On each update it either spends surplus mana raising
 * its mana cap, while the opponent has no characters, or requests the heroes it can afford. Init
 * picks the opponent and collects the usable card ids from the battle deck.
 */
using System.Collections.Generic;
using UnityEngine;

public class IdleState : BaseStatePlayer
{

    protected PlayerController playerTargetController;
    protected List<int> listAbleCard = new List<int>();
    public override void Init(PlayerController playerController)
    {
        base.Init(playerController);

        // Two players are assumed: id 0 targets index 1, and any other id targets index 0.
        if (playerController.idPlayer == 0)
        {
            playerTargetController = playerController.sceneManager.listPlayerController[1];
        }
        else
        {
            playerTargetController = playerController.sceneManager.listPlayerController[0];
        }

        for (int i = 0; i < playerController.listIdCardBattle.Count; i++)
        {
            // A value of -1 marks an empty deck slot and is skipped.
            if (playerController.listIdCardBattle[i] != -1)
            {
                listAbleCard.Add(playerController.listIdCardBattle[i]);
            }
        }

    }

    public override void StartState()
    {
        base.StartState();
    }

    public override void UpdateState()
    {
        base.UpdateState();
        CheckUpdateMana();
    }

    /// <summary>
    /// Về có heroes ra quái mình nên random hoặc xài logic khác, còn quái mình thì quái player xài logic khác
    /// </summary>
    public virtual void CheckSpawn()
    {
        GetListHeroesEnoughMana();
    }

    public virtual void CheckUpdateMana()
    {

        // Runs on every update. For example, with a max of 100, 51 mana triggers a cap upgrade and
        // 50 does not.
        if (playerTargetController.listCharacter.Count < 1)
        {
            if (playerController.currentMana > playerController.currentMaxMana / 2)
            {
                playerController.UpGradeMaxManaCurrent();
            }
        }
        else
        {
            CheckSpawn();
        }
    }

    /// <summary>
    /// Lấy danh sách heroes có thể spawn với điều kiện mana đủ
    /// </summary>
    public void GetListHeroesEnoughMana()
    {
        // Spawning stops once the player owns more than 3 characters, checked before the loop and
        // after each request. One request may add several characters.
        if (playerController.listCharacter.Count > 3)
        {
            return;
        }
        for (int i = 0; i < listAbleCard.Count; i++)
        {
            int idCharacter = DataConfig.HASH_ID_HEORES[listAbleCard[i]];
            // Mana must be strictly greater than the cost. The cost is looked up by the id mapped
            // through HASH_ID_HEORES, and slot index 0 is passed for every request.
            if (playerController.currentMana > DataController.Instance.shopdataController.listDataHeroes[idCharacter].manaCost)
            {
                playerController.RequestSpawnHeroes(listAbleCard[i], 0);
            }

            if (playerController.listCharacter.Count > 3)
            {
                return;
            }
        }
    }
}
