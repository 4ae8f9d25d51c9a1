/*
 * Records strength auras for one player's characters in two parallel lists, keeping each aura's
 * source character id and rate at the same index. Activating records the aura and applies it to
 * every current character. Disabling removes the first matching record and withdraws the aura from
 * every character except the one with the source id. CheckEffectSkillAura replays every recorded
 * aura onto a given character. Init must run first, because every other method except
 * CheckEffectSkillAura reads playerController.
 */
using System.Collections.Generic;
using UnityEngine;

public class SkillAuraController : MonoBehaviour
{
    private PlayerController playerController;
    private List<int> listIdAura = new List<int>();
    private List<float> listRateAura = new List<float>();

    public void Init(PlayerController playerController)
    {
        this.playerController = playerController;
    }

    public void ActiveStrengAura(int idCharacter, float rateUp)
    {
        listIdAura.Add(idCharacter);
        listRateAura.Add(rateUp);
        List<int> listId = new List<int> { idCharacter };
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            playerController.listCharacter[i].characterBehaviorController.ActiveStrengAura(listId, rateUp);
        }
    }

    public void DisableStrengAura(int idCharacter, float rateUp)
    {
        // IndexOf takes the first match, so two auras from one id need two disable calls; an id
        // that was never activated is ignored.
        int index = listIdAura.IndexOf(idCharacter);
        if (index < 0)
        {
            return;
        }
        listIdAura.RemoveAt(index);
        listRateAura.RemoveAt(index);
        List<int> listId = new List<int> { idCharacter };
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            BaseCharacterController character = playerController.listCharacter[i];
            if (character.idCharacter != idCharacter)
            {
                character.characterBehaviorController.DisableStrengAura(listId, rateUp);
            }
        }
    }

    public void CheckEffectSkillAura(BaseCharacterController character)
    {
        for (int i = 0; i < listIdAura.Count; i++)
        {
            character.characterBehaviorController.ActiveStrengAura(new List<int> { listIdAura[i] }, listRateAura[i]);
        }
    }
}
