/*
 * Holds a tower's HP, mana settings and animations. Init must run first, since it loads the base
 * tower data that the level setters read. InitWithPlayer then derives HP, mana regen and mana pool
 * from the player's upgrade levels, or InitWithDataDesign sets a fixed HP and the shield. AddHp
 * applies damage or healing, reports to the UI and switches to damaged animations at HP
 * thresholds. When HP reaches zero, it reports the tower's death to the campaign scene once.
 */
using System.Collections.Generic;
using UnityEngine;

public class TowerController : MonoBehaviour
{
    [HideInInspector]
    public int idTower;
    public Transform pointSpawn;
    public Transform mtrans;

    public Vector3 posHit;

    [HideInInspector]
    public AniController aniController;
    public ShopDataTower dataTowerBase;
    public GameObject objShield;
    public bool isNeverDie = false;
    private bool isDie;
    private bool isAniHp1;
    private bool isAniHp2;
    private string strAniHp1 = "hp1";
    private string strAniHp2 = "hp2";


    public PlayerController playerController { get; set; }
    public float hpCurrent { get; set; }
    public float hpMax { get; set; }
    /// <summary>
    /// kiểm tra mỗi giây đc cộng bao nhiêu
    /// </summary>
    public int increaseManaWithSecond { get; set; }
    /// <summary>
    /// Mana bắt đầu
    /// </summary>
    public int startMana { get; set; }
    /// <summary>
    /// Mana sẽ đạt được sau khi hết thời gian hồi 
    /// </summary>
    public int endMana { get; set; }

    /// <summary>
    /// Hồi có nhân vật
    /// </summary>
    public float heroCD { get; set; }

    /// <summary>
    /// Hồi đánh thường
    /// </summary>
    public float gateAttackCD { get; set; }

    /// <summary>
    /// Sát thương đánh thường
    /// </summary>
    public float gateAttackDamage { get; set; }

    /// <summary>
    /// Giảm thời gian hồi hầu hết nhân vật
    /// </summary>
    public float resetHeroCD { get; set; }

    /// <summary>
    /// Giảm thời gian hồi nhân vật kỹ năng 3
    /// </summary>
    public float resetSkill3CD { get; set; }

    /// <summary>
    /// Số coin nhận được nếu tiêu diệt tháp này
    /// </summary>
    public float coinGain { get; set; }




    public void Init()
    {

        aniController = gameObject.GetComponent<AniController>();
        mtrans = gameObject.GetComponent<Transform>();
        // posHit sits 1.5 units above the tower's position.
        posHit = mtrans.position;
        posHit.y += 1.5f;
        dataTowerBase = DataController.Instance.shopdataController.dataTower;
        // Only hpCurrent is set here; hpMax is set later by SetHp or SetInfoTowerFollowDesign.
        hpCurrent = dataTowerBase.hp;
        aniController.Init();
        isNeverDie = false;
        isDie = false;
    }

    /// <summary>
    /// player có sẵn với data khác config rồi thì sài cái này
    /// </summary>
    /// <param name="listTowerUpgrader"></param>
    public void InitWithPlayer(List<TowerUpgradeInventory> listTowerUpgrader)
    {
        parameterLevelTowwer parameterLevelTower = new parameterLevelTowwer();
        // Each level is found by mapping a key through HASH_ID_TOWER_UPGRADE to a list index: key
        // 502 feeds gateHp, 500 feeds manaRegen and 501 feeds manaPool.
        int id = DataConfig.HASH_ID_TOWER_UPGRADE[502];
        parameterLevelTower.gateHp = listTowerUpgrader[id].level;
        id = DataConfig.HASH_ID_TOWER_UPGRADE[500];
        parameterLevelTower.manaRegen = listTowerUpgrader[id].level;
        id = DataConfig.HASH_ID_TOWER_UPGRADE[501];
        parameterLevelTower.manaPool = listTowerUpgrader[id].level;
        SetInfoTower(parameterLevelTower);
    }

    /// <summary>
    /// Player là designs, hoặc bot
    /// </summary>
    /// <param name="dataDesign"></param>
    public void InitWithDataDesign(DesignTowerSpawnCharacter dataDesign, bool isCampaignBoss)
    {
        SetInfoTowerFollowDesign(dataDesign.HpTower);
        // A campaign boss tower gets the shield, which makes AddHp ignore every change.
        if (isCampaignBoss)
        {
            SetShield(true);
        }
        else
        {
            SetShield(false);
        }
    }


    /// <summary>
    /// Player đã được gosi nên data lưu ở player records
    /// </summary>
    /// <param name="levelsTower"></param>
    public void SetInfoTower(parameterLevelTowwer levelsTower)
    {
        SetHp(levelsTower.gateHp);
        SetManaRegen(levelsTower.manaRegen);
        SetManaPool(levelsTower.manaPool);
    }

    public void SetInfoTowerFollowDesign(int hp)
    {
        hpMax = hp;
        hpCurrent = hpMax;
    }

    public void SetHp(int level)
    {
        // Level 1 gives the base HP, and each further level adds 1800; for example, level 3 is
        // base plus 3600. Both max and current HP are set.
        hpMax = dataTowerBase.hp + (level - 1) * 1800;
        hpCurrent = hpMax;
    }

    public void SetManaRegen(int level)
    {
        // Regen rises by 1 for each tier of three or four levels, from 6 at level 4 or below up to
        // 20 above level 47. For example, level 12 falls in the 11 to 14 tier and gets 9. Levels
        // of 0 or less get 6.
        if (level <= 4)
        {
            increaseManaWithSecond = 6;
        }
        else if (level <= 7)
        {
            increaseManaWithSecond = 7;
        }
        else if (level <= 10)
        {
            increaseManaWithSecond = 8;
        }
        else if (level <= 14)
        {
            increaseManaWithSecond = 9;
        }
        else if (level <= 17)
        {
            increaseManaWithSecond = 10;
        }
        else if (level <= 20)
        {
            increaseManaWithSecond = 11;
        }
        else if (level <= 24)
        {
            increaseManaWithSecond = 12;
        }
        else if (level <= 27)
        {
            increaseManaWithSecond = 13;
        }
        else if (level <= 30)
        {
            increaseManaWithSecond = 14;
        }
        else if (level <= 34)
        {
            increaseManaWithSecond = 15;
        }
        else if (level <= 37)
        {
            increaseManaWithSecond = 16;
        }
        else if (level <= 40)
        {
            increaseManaWithSecond = 17;
        }
        else if (level <= 44)
        {
            increaseManaWithSecond = 18;
        }
        else if (level <= 47)
        {
            increaseManaWithSecond = 19;
        }
        else
        {
            increaseManaWithSecond = 20;
        }
    }

    public void SetManaPool(int level)
    {
        // Level 1 uses the base values; for example, level 3 adds 100 to the start mana and 600 to
        // the end mana.
        startMana = dataTowerBase.startManaLevel0 + (level - 1) * 50;
        endMana = dataTowerBase.endManaLevel10 + (level - 1) * 300;
    }

    public void SetGateDamage(int level)
    {

        gateAttackDamage = 840 ;
    }


    /// <summary>
    /// Cộng hoặc trừ máu tháp
    /// </summary>
    public void AddHp(float hpBonus)
    {
        // A shielded tower ignores both healing and damage and plays no hurt animation.
        if (isNeverDie)
        {
            return;
        }

        hpCurrent += hpBonus;

        if (hpCurrent <= 0)
        {

            // isDie makes sure the death handling runs only once, even if more damage arrives.
            if (isDie)
            {
                return;
            }
            isDie = true;
            hpCurrent = 0;
            aniController.SetAniDie();
            // The cast requires the active scene controller to be a SceneCampaignController,
            // otherwise it throws.
            SceneCampaignController scene = (SceneCampaignController)SceneGameController.instance;
            EventGamePlayManager.instance.sendUpdateInfoTower(this);
            scene.SetTowerDie(idTower);
        }
        else
        {
            EventGamePlayManager.instance.sendUpdateInfoTower(this);
            // The thresholds are one third and two thirds of max HP. For example, with a max of
            // 900, below 300 plays hp2 and below 600 plays hp1. Each animation plays once, since
            // nothing in this class clears the flags, and healing does not undo them.
            if(hpCurrent < hpMax/3)
            {
                SetAniHp2();
            }
            else if(hpCurrent < hpMax - hpMax/3)
            {
                SetAniHp1();
            }
        }


        // Any negative change plays the hurt animation and sound, including the first hit that
        // kills the tower.
        if (hpBonus < 0)
        {
            aniController.SetHurt();
            AudioAssistant.Shot(StringHelper.BEATEN_ROCK);
        }
    }

    /// <summary>
    /// Bật tắt shield
    /// </summary>
    /// <param name="isShield"></param>
    public void SetShield(bool isShield)
    {
        isNeverDie = isShield;
        objShield.SetActive(isShield);
    }

    private void SetAniHp1()
    {
        if (isAniHp1)
        {
            return;
        }

        isAniHp1 = true;
        aniController.PlayAnim(strAniHp1, true);
    }

    private void SetAniHp2()
    {
        if (isAniHp2)
        {
            return;
        }
        isAniHp2 = true;
        aniController.PlayAnim(strAniHp2, true);
    }


    /// <summary>
    ///  Anim khi spawn enemy
    /// </summary>
    public void AniSpawnEnemy()
    {
        // Only the tower with idTower 0 plays the spawn animation.
        if (idTower == 0)
        {
            aniController.PlayQueueTowAni("idle2", false, "idle", true, 0);
        }
    }
}
