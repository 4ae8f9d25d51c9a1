/*
 * Runs the green spider's attacks. The short attack fires a pooled BulletSpiderGreen that applies
 * damage over time. The special attack is a self-destruct: it damages everything in a box around
 * the spider, spawns an explosion object, removes the spider from its player's list, hides it and
 * ends the current state.
 */
using System.Collections.Generic;
using UnityEngine;

public class AttackSpiderGreenState : AttackCharacterState
{
    /// <summary>
    /// speed small attack
    /// </summary>
    private float				speedS1					=	10f;
    /// <summary>
    /// These two values are passed as the total and the spacing to TakeDamageOverTime; 5 / 0.625 is
    /// 8, which BulletSpiderGreen uses as the multiplier for tower hits.
    /// </summary>
    private float				totalTimeTakeDamage		=	5f; // Cho Mục Tiêu
    private float				distTimeTakeDamage		=	0.625f; // Cho mục tiêu
    private Vector2				rangerTakeDamageS3		=	new Vector2(2.5f, 1f);	// phạm vi tầm đánh của S3
    private Vector3				tempVector				=	new Vector3(0f, 0f, 0f);
    protected override void AttackShortEnforce()
    {
        BulletSpiderGreen bulletController = (BulletSpiderGreen)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        // The bullet starts at the attack bone, flies horizontally toward the spider's facing and
        // carries damageShort.
        bulletController.Fire(characterController, characterController.aniController.GetPosBoneAttack(), 
        speedS1, characterController.direction, totalTimeTakeDamage,
        distTimeTakeDamage, characterController.infoParameter.damageShort);
    }
    protected override void AttackSpecialEnforce()
    {
        
        // The box is 2.5 wide and 1 high, centred on the spider. Characters get damageSpecial at
        // once plus damage over time at damageShort, while towers get only damageSpecial.
        arrayColliderEnemy =  Physics2D.OverlapBoxAll(characterController.mtrans.position, rangerTakeDamageS3, 0f, (int)characterController.publicInfo.layerAttack, Mathf.NegativeInfinity, Mathf.Infinity);
        for(int i= 0; i< arrayColliderEnemy.Length; i++)
        {
            BaseCharacterController enemy = arrayColliderEnemy[i].GetComponent<BaseCharacterController>();
            if(enemy != null)
            {
                if(characterController.idPlayer != enemy.idPlayer)
                {
                    enemy.AddHP(-characterController.infoParameter.damageSpecial);
                    enemy.TakeDamageOverTime(totalTimeTakeDamage, distTimeTakeDamage, characterController.infoParameter.damageShort); 
                }    
            }
            TowerController tower = arrayColliderEnemy[i].GetComponent<TowerController>();
            if(tower != null)
            {
                if(tower.idTower != characterController.idPlayer)
                {
                    tower.AddHp(-characterController.infoParameter.damageSpecial);
                }
            }
        }
        /// gọi vụ nổ
        GameObject 	tempObj			=	ObjectPoolManager.instance.SpawnObjInGame(TYPE_OBJ_IN_GAME.EXPLOSION_SPIDER_GREEN, SceneGameController.instance.dataController.dataResourceIngame);
        tempObj.SetActive(true);
        // The explosion is placed 0.5 above the spider's position.
        tempVector			=	characterController.mtrans.position;
        tempVector.y		+=	0.5f;
        tempObj.transform.position		=	tempVector;

        ExplosionGreenSpider bullet			=	tempObj.GetComponent<ExplosionGreenSpider>();
        bullet.HideObj();
        /// xóa đi trong danh sách hiện tại
        characterController.playerController.listCharacter.Remove(characterController);

        /// thoát trạng thái hiện tại
        characterController.mGameObj.SetActive(false);
		characterController.stateController.currentState.EndState();
    }
}
