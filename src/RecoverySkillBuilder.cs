/*
 * The recovery spell restarts the timer when activated, restores the HP of each of the player's
 * characters and resets the counter on every card in the battle UI. GetInfoMagicSkill reads the
 * reload time for the current upgrade level, using the level directly as the list index.
 */
using UnityEngine;

public class RecoverySkillBuilder : BaseSkillSpecialBuilder
{
    public override void ActiveSkillSpecial()
    {
        base.ActiveSkillSpecial();
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            playerController.listCharacter[i].RecoveryHP();
        }
        for (int i = 0; i < playerController.sceneManager.uiBattleController.listElementCardBattle.Count; i++)
        {
            playerController.sceneManager.uiBattleController.listElementCardBattle[i].ResetCounter();
        }
        AudioAssistant.Shot(StringHelper.MAGIC_RECOVERTY_ACTIVE);
    }

    protected override void GetInfoMagicSkill()
    {
        levelCurrentMagicSpell = dataControllers.userController.listTowerUpgrader[4].level;
        timeReloadSkill = dataControllers.shopdataController.listDataMagicSpell[4].listInfoUpdate[levelCurrentMagicSpell];
    }


}
