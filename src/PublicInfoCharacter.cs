/*
 * Drives a character's HP and special-skill bars and effect objects. InitFirst caches the fill
 * transforms, the HP sprite renderer and each fill's starting x scale, which later counts as a
 * full bar; Init, which needs InitFirst first, picks the HP sprite by owner and hides the bars and
 * effects. The bar setters scale each fill's x by a fraction of that starting scale.
 */
using UnityEngine;
using Spine.Unity;

public class PublicInfoCharacter : MonoBehaviour {
    [Header("HP")]
    public GameObject objFillHp;
    public GameObject objAllHp;
    [Header("S3")]
    [Space(10)]
    public GameObject objFillS3;
    public GameObject objAllS3;
    [Space(10)]
    public Transform pointAttack1;
    public Vector2 rangeBoxAttack1 = new Vector2(1, 1.5f);
    public Transform pointByHit;
    public SkeletonAnimation aniSkeleton;
    public float rangerBody = 1.0f;
    public LayerMask layerAttack;

    public Sprite imgHpMine;
    public Sprite imgHpTheir;
    public GameObject objFxActiveSkill;
    public GameObject objFxRegenHp;

    protected BaseCharacterController characterController;

    Transform transFillHP;
    Transform transFillS3;

    Vector3 tempVector3 = new Vector3(0, 0, 0);

    SpriteRenderer spriteHp;

    // Scale const la scale max ban dau de tinh ra hp hoac s3 la Transform transFill
    float scaleConstant;
    float scaleConstantS3;

    public bool isInit
    {
        get;
        set;
    }

    public virtual void InitFirst(BaseCharacterController characterController)
    {
        this.characterController = characterController;

        transFillHP = objFillHp.transform;
        transFillS3 = objFillS3.transform;
        spriteHp = objFillHp.GetComponent<SpriteRenderer>();
        // Taken once, so later calls scale against the original width rather than the current one.
        scaleConstant = transFillHP.localScale.x;
        scaleConstantS3 = objFillS3.transform.localScale.x;
        isInit = true;
    }

    public void Init()
    {
        if (characterController.idPlayer == 0)
        {
            spriteHp.sprite = imgHpMine;
        }
        else
        {
            spriteHp.sprite = imgHpTheir;
        }

        objAllS3.SetActive(false);
        objAllHp.SetActive(false);

        if (objFxRegenHp != null)
        {
            objFxRegenHp.SetActive(false);
        }

        if (objFxActiveSkill != null)
        {
            objFxActiveSkill.SetActive(false);
        }
    }

    public void SetViewProcessS3(float timeCountCurrent, float timeActiveS3)
    {
        if (transFillS3 == null)
        {
            return;
        }
        // The bar shows remaining time: with timeActiveS3 10 and timeCountCurrent 4 the fraction
        // is 0.6; float division means a zero timeActiveS3 yields a non-finite scale rather than
        // an exception.
        timeCountCurrent = timeActiveS3 - timeCountCurrent;
        float result = timeCountCurrent / timeActiveS3;
        tempVector3 = transFillS3.localScale;
        tempVector3.x = scaleConstantS3 * result;
        transFillS3.localScale = tempVector3;
    }




    public void SetViewProcessHp(float maxHp, float currentHp)
    {
        if (transFillHP == null)
        {
            return;
        }

        // The bar appears only while HP is below max; at full HP it is hidden, though the fill is
        // still rescaled.
        if (currentHp < maxHp)
        {
            objAllHp.SetActive(true);
        }
        else
        {
            objAllHp.SetActive(false);
        }
        // Example: max 200, current 50 and starting scale 2 give 0.25 and an x scale of 0.5.
        float result = currentHp / maxHp;
        tempVector3 = transFillHP.localScale;
        tempVector3.x = scaleConstant * result;
        transFillHP.localScale = tempVector3;
    }

    public void SetDie()
    {
        objAllHp.SetActive(false);
        objAllS3.SetActive(false);

        if (objFxActiveSkill != null)
        {
            objFxActiveSkill.SetActive(false);
        }
    }

    public void SetActiveFxHP()
    {
        // Turning the effect off first means an effect that is already showing is disabled and
        // enabled again instead of being left as is.
        objFxRegenHp.SetActive(false);
        objFxRegenHp.SetActive(true);
    }
}
