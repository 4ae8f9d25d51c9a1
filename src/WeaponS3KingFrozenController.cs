/*
 * Pooled area weapon placed at a given position and mirrored by direction. Its collider switches
 * on 0.4 s after Fire, and the whole object deactivates after timeDisable. An enemy character it
 * touches takes damageCurrent, and if that leaves the character at zero HP or below, an ice block
 * spawns at the character's x for the attacker's player. A hit on an enemy character or tower
 * turns the collider off, so later contacts during the same Fire are not counted.
 */
using System.Collections;
using UnityEngine;

public class WeaponS3KingFrozenController : BaseWeaponController
{
    Vector3 tempVector = new Vector3(0, 0, 0);
    readonly Vector2 posBlockIce = new Vector3(0, 0, 0);

    //OverRide
    #region

    public override void ColliderFlatform()
    {
        
    }

    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColor("Target Character");
        BaseCharacterController tempController = gameobj.GetComponent<BaseCharacterController>();

        if (tempController != null && tempController.idPlayer == characterController.idPlayer)
        {
            return;
        }

        if (tempController == null)
        {
            return;
        }

        tempController.AddHP(-damageCurrent);

        // For example, a target with 10 HP hit for 12 ends at -2, so a block is spawned.
        if (tempController == null || tempController.infoParameter.hp <= 0)
        {
            SpawnBlockIce(tempController.mtrans.position);
        }  

        box2D.enabled = false;
    }

    public override void ColliderTargetTower(GameObject gameobj)
    {
        FunctionHelper.ShowDebugColor("Target Tower");
        TowerController tempTower = gameobj.GetComponent<TowerController>();

        // The weapon ignores its own side's tower, matched by idTower against idPlayer.
        if (tempTower != null && tempTower.idTower == characterController.idPlayer)
        {
            return;
        }

        if (objFxCollider != null)
        {
            objFxCollider.SetActive(true);
        }

        if (tempTower == null)
        {
            return;
        }

        tempTower.AddHp(-damageCurrent);
        box2D.enabled = false;
    }
    #endregion

    //Fire
    #region
    public void Fire(float timeDisable, Vector3 posNew, int dir, float damage, BaseCharacterController characterController)
    {
        damageCurrent = damage;
        this.characterController = characterController;
        mTrans.position = posNew;
        tempVector3 = mTrans.localScale;

        // dir -1 mirrors the weapon, and any other value faces it right. In both cases the x scale
        // magnitude becomes 1.
        if(dir == -1)
        {
            tempVector3.x = -1;
        }
        else
        {
            tempVector3.x = 1;
        }

        mTrans.localScale = tempVector3;
        // Deactivating the object stops its coroutines, so a timeDisable below 0.4 would end the
        // weapon before its collider is ever enabled.
        StartCoroutine(DisAbleWeapon(timeDisable));
        StartCoroutine(ActiveCheckCollider(0.4f));
    }
    #endregion
    protected override void OnEnable()
    {
        // A reused weapon starts with its collider off until ActiveCheckCollider turns it on.
        if (box2D != null)
        {
            box2D.enabled = false;
        }
    }

    IEnumerator ActiveCheckCollider(float time)
    {
        yield return Yielders.Get(time);
        box2D.enabled = true;
    }

    IEnumerator DisAbleWeapon(float time)
    {
        yield return Yielders.Get(time);
        mGameObj.SetActive(false);
        box2D.enabled = false;
    }

    //Spawn BlockIce
    #region
    private void SpawnBlockIce(Vector3 posStart)
    {
        GameObject temp = ObjectPoolManager.instance.SpawnObjInGame(TYPE_OBJ_IN_GAME.ICE_KING_FROZEN, DataController.Instance.dataResourceIngame);
        IceFrozenKing iceBlock = temp.GetComponent<IceFrozenKing>();
        // The block joins the attacker's own list, and IceFrozenKing.AddHP removes it from that
        // list when it is destroyed.
        characterController.playerController.listCharacter.Add(iceBlock);
        iceBlock.Init(characterController.playerController);
        tempVector = iceBlock.mtrans.position;
        // Only x comes from the defeated character, while y and z keep the block's own pooled
        // position.
        tempVector.x = posStart.x;
        iceBlock.mtrans.position = tempVector;
        // The block is activated after Init, so it appears with full HP set.
        temp.SetActive(true);
    }
    #endregion
}
