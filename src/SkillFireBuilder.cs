/*
 * Casts the fire spell. ActiveSkillSpecial runs the base activation and sets a horizontal speed of
 * +5 for player 0 or -5 otherwise. It then spawns a pooled SKILL_FIRE object and gives its
 * WeaponSkillFireBuilder the player id, travel distance 40, that velocity, its own tower's spawn
 * point and both damage values, and finally plays a sound. GetInfoMagicSkill reloads damage, tower
 * damage and reload time from shop data for the current upgrade level.
 */
using UnityEngine;
public class SkillFireBuilder : BaseSkillSpecialBuilder
{
    private Vector2 speedAndDir			=	new Vector2(0f, 0f);
    private float mountSpeed = 5f,distMove = 40f;
    private WeaponSkillFireBuilder				weaponController;
    public float				damage				=	1200f;
    public float                damageTower         =   324f;
    public override void ActiveSkillSpecial()
    {
        base.ActiveSkillSpecial();
        SetSpeedAndDirection();
        GameObject  tempObj         =   ObjectPoolManager.instance.SpawnObjInGame(TYPE_OBJ_IN_GAME.SKILL_FIRE, DataController.Instance.dataResourceIngame);
        weaponController			=	tempObj.GetComponent<WeaponSkillFireBuilder>();
        weaponController.ShotFireBull(idPlayer, distMove, speedAndDir, playerController.listTower[playerController.idPlayer].pointSpawn.position,
                                                                    damage, damageTower);
        AudioAssistant.Shot(StringHelper.MAGIC_ATTACK_ACTIVE);
    }
    private void SetSpeedAndDirection()
    {
        if(playerController.idPlayer == 0)
        {
            speedAndDir.x		=	mountSpeed;
        }
        else
        {
            speedAndDir.x		=	-mountSpeed;
        }
    }

    protected override void GetInfoMagicSkill()
    {
        // The level comes from listTowerUpgrader entry 3 and indexes each listInfoUpdate:
        // listDataMagicSpell entries 0, 2 and 1 give damage, reload time and tower damage.
        // Example: level 2 reads listInfoUpdate[2] from each.
        levelCurrentMagicSpell				=	dataControllers.userController.listTowerUpgrader[3].level;
		damage					=	dataControllers.shopdataController.listDataMagicSpell[0].listInfoUpdate[levelCurrentMagicSpell];
		timeReloadSkill			=	dataControllers.shopdataController.listDataMagicSpell[2].listInfoUpdate[levelCurrentMagicSpell];
        damageTower             =   dataControllers.shopdataController.listDataMagicSpell[1].listInfoUpdate[levelCurrentMagicSpell];
    }
}
