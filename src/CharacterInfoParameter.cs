/*
 * Holds one spawned character's live stats. InitWithDataUser or InitWithDataLevelDesign fills it
 * from an AttributeCharacterShow and records the shop data and controller that later methods use.
 * The aura methods add or remove multiples of the shop base damage, and the critical helpers
 * double a damage value by chance.
 */
using UnityEngine;

public class CharacterInfoParameter
{
    public int star;

    public int[] levelSkills;
    public float hpMax;
    //Base HP
    public float hp;
    //Speed
    public float speed;
    //Dismin target
    public float disMinTarget;
    public Vector3 posTarget;

    //Range Attack
    public float rangerAttackShort;
    public float rangerAttackLong;
    public float rangerAttackSpecial;

    //Damge
    public float damageShort;
    public float damageLong;
    public float damageSpecial;
    public float manaCost;
    //Time Spawn character;
    public float countDownSpawn;
    //Time count delay skill3
    public float countDownSkill;

    /// <summary>
    /// Fraction of incoming damage removed in AddHP. It is reset to 0 on each sync.
    /// </summary>
    public float rateReduceDamage;

    /// <summary>
    /// Units that do not move on the ground are skipped by the attack decisions.
    /// </summary>
    public bool isMoveGroud = true;

    public Object objTarget;

    public bool isTargetTower;

    public TypeAttack typeAttack;

    private ShopDataCharacter dataBaseCharacter;
    private BaseCharacterController characterController;

    public void InitWithDataUser(ShopDataCharacter data, PlayerController playerController, BaseCharacterController characterController)
    {
        this.characterController = characterController;
        this.dataBaseCharacter = data;
        //Parse dữ liệu từ data user qua mảng tham số để dễ sử dụng
        AttributeCharacterShow parameter = playerController.GetParameterCharacter(data.id);
        SyncDataParameterCharacter(parameter);
        isMoveGroud = (data.typeMoveCharacter == TypeMoveCharacter.GROUND) ? true : false;

    }
    public void InitWithDataLevelDesign(InfoCharacterLevelCampaign info, PlayerController playerController, BaseCharacterController characterController)
    {
        this.characterController = characterController;
        this.dataBaseCharacter = DataController.Instance.GetShopDataHeroes((int)info.idHeores);
        AttributeCharacterShow parameter = playerController.GetParameterCharacter((int)info.idHeores, info.level, info.star, (int)info.levelRarity - 1, info.levelSkills, info.comboSkillState);
        SyncDataParameterCharacter(parameter);
        int idHeroComplete = DataConfig.HASH_ID_HEORES[(int)info.idHeores];
        isMoveGroud = (DataController.Instance.GetShopDataHeroes((int)info.idHeores).typeMoveCharacter == TypeMoveCharacter.GROUND) ? true : false;
    }

    /// <summary>
    /// Thiết lập giá trị khi nhân vật được gọi ra.
    /// </summary>
    /// <param name="data">Data.</param>
    private void SyncDataParameterCharacter(AttributeCharacterShow data)
    {
        star = data.star;
        levelSkills = data.levelSkill;
        // The cast drops any fraction of the mana cost.
        manaCost = (int)data.manaCost;
        countDownSpawn = data.countDownSpawn;
        countDownSkill = data.countDownUtil;
        speed = data.speed;
        hp = data.hp;
        // A spawn always starts at full health.
        hpMax = data.hp;
        //Thiết lập tầm tấn công
        rangerAttackShort = data.s1Ranger;
        rangerAttackLong = data.s2ranger;
        rangerAttackSpecial = data.s3Ranger;

        //Thiet lap damage
        damageShort = data.s1Dame;
        damageLong = data.s2Dame;
        damageSpecial = data.s3dame;

        // Clears any damage reduction left from a previous spawn of this pooled object.
        rateReduceDamage = 0;
    }


    public void ActiveUpStreng(float rateUp)
    {
        // Adds a share of the shop base damage rather than the current damage. Stacked auras
        // therefore add linearly, and DisAbleUpStreng with the same rate undoes one exactly. For
        // example, base 100 with rate 0.2 adds 20.
        damageShort += dataBaseCharacter.damageAttackShort * rateUp;
        damageLong += dataBaseCharacter.damageAttackLong * rateUp;
        damageSpecial += dataBaseCharacter.damageAttackSpecial * rateUp;


    }

    public void DisAbleUpStreng(float rateUp)
    {
        damageShort -= dataBaseCharacter.damageAttackShort * rateUp;
        damageLong -= dataBaseCharacter.damageAttackLong * rateUp;
        damageSpecial -= dataBaseCharacter.damageAttackSpecial * rateUp;

    }
    /// <summary>
    /// Nhan skill passive x2 S1 S2
    /// </summary>
    /// <returns>The damage critical s1.</returns>
    public float GetDamageCriticalS1(int indexSkill)
    {
        float dame = damageShort;
        // The passive bonus acts as a percent chance; indexSkill is 1-based.
        float rateCritical = characterController.GetRateUpSkillPassive(indexSkill);
        // Range with int arguments excludes the maximum, so it gives 0 to 100. A rate of 30
        // succeeds on 0 to 29, which is 30 of 101 values, and a rate of 101 or more always
        // doubles.
        int random = UnityEngine.Random.Range(0, 101);
        if (random < rateCritical)
        {
            dame = damageShort * 2;
        }
        return dame;
    }

    public float GetDamageCriticalS2(int indexSkill)
    {
        float dame = damageLong;
        float rateCritical = characterController.GetRateUpSkillPassive(indexSkill);
        int random = UnityEngine.Random.Range(0, 101);
        if (random < rateCritical)
        {
            dame = damageLong * 2;
        }
        return dame;
    }

    public float GetDamageCriticalS3(int indexSkill)
    {
        float dame = damageSpecial;
        float rateCritical =  characterController.GetRateUpSkillPassive(indexSkill);
        int random = UnityEngine.Random.Range(0, 101);
        if (random < rateCritical)
        {
            dame = damageSpecial * 2;
        }
        return dame;
    }
}
