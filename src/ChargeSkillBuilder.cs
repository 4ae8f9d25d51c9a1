/*
 * The charge spell restarts the timer when activated, then fills the special-skill charge of every
 * character the player owns. Its reload time comes from shop data, indexed by the spell's upgrade
 * level.
 */
using UnityEngine;

public class ChargeSkillBuilder : BaseSkillSpecialBuilder
{

    public override void ActiveSkillSpecial()
    {
        base.ActiveSkillSpecial();
        for (int i = 0; i < playerController.listCharacter.Count; i++)
        {
            playerController.listCharacter[i].ChargeFullTimeSkillSpecial();
        }
        AudioAssistant.Shot(StringHelper.MAGIC_CHARGE_ACTIVE);
    }

    protected override void GetInfoMagicSkill()
    {
        levelCurrentMagicSpell = dataControllers.userController.listTowerUpgrader[5].level;
        timeReloadSkill = dataControllers.shopdataController.listDataMagicSpell[3].listInfoUpdate[levelCurrentMagicSpell];
    }
}
