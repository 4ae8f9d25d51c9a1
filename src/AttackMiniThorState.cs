/*
 * Mini thor attack state: the special attack fires a volley of pooled rockets from the attack
 * bone. The main attack animation event resets the volley counter and fires the first rocket. Each
 * repeat event (2, 3 or 4) fires one more rocket. The counter tilts each rocket's dive angle, so
 * the volley spreads out.
 */
using Spine;
using UnityEngine;

public class AttackMiniThorState : AttackCharacterState
{
    private int orderFire;

    private float DIS_MAX_HIGHT = 7f;

    private float DIS_X = 1f;

    private float DIS_EACH_ROCKET = 1f;

    private int NUMBER_ROCKET = 3;

    private int engleUp = 90;

    private int speedUp = 12;

    /// <summary>
    /// Dive angle in degrees for the first rocket when facing left. detalEngle is the change per
    /// later rocket.
    /// </summary>
    private int engleDown = 300;
    private int detalEngle = 7;
    public override void AttackShort()
    {
        base.AttackShort();
        AudioAssistant.Shot(StringHelper.MINITHOR_S1_SOUND);
    }
    public override void AttackSpecial()
    {
        base.AttackSpecial();
        AudioAssistant.Shot(StringHelper.MINITHOR_S3_SOUND);
    }

    protected override void AttackSpecialEnforce()
    {
        RocketMiniThorController tmpRocket = (RocketMiniThorController)ObjectPoolManager.instance.SpawnWeapon(characterController.idCharacter);
        if (characterController.direction == -1)
        {
            // Facing left (direction -1), orders 0, 1 and 2 give dive angles 300, 293 and 286.
            tmpRocket.engleDown = engleDown - orderFire * detalEngle;
        }
        else
        {
            // Facing right, the base angle is mirrored around 270: 270 - (300 - 270) = 240. Each
            // later rocket adds 7, giving 240, 247 and 254.
            tmpRocket.engleDown = 270 - (engleDown - 270) + orderFire * detalEngle;
        }
        tmpRocket.mTrans.position = characterController.aniController.GetPosBoneAttack();
        // Each rocket first climbs at angle 90 with speed 12. Its dive angle is only used once it
        // reaches its height.
        tmpRocket.StartFireWithEngleAndSpeed(characterController.aniController.GetPosBoneAttack(), characterController.direction, engleUp, speedUp, characterController, characterController.infoParameter.damageSpecial);
        orderFire++;
    }


    protected override void HandleEventAni(TrackEntry entry, Spine.Event e)
    {
        if (e.Data.Name == nameAttack)
        {
            switch (typeAttack)
            {
                case (int)TypeAttack.ATTACK_SHORT:
                    AttackShortEnforce();
                    break;
                case (int)TypeAttack.ATTACK_LONG:
                    AttackLongEnforce();
                    break;
                case (int)TypeAttack.ATTACK_SPECIAL:
                    // The counter is reset before the first rocket, so the repeat events continue
                    // with orders 1, 2 and 3.
                    orderFire = 0;
                    AttackSpecialEnforce();
                    break;
                default:
                    FunctionHelper.ShowDebugColorRed("Oke vao event", typeAttack);
                    break;
            }
        }
        else if (e.data.name == StringHelper.EVENT_REPEAT_ATTACK2 || e.data.name == StringHelper.EVENT_REPEAT_ATTACK3 || e.data.name == StringHelper.EVENT_REPEAT_ATTACK4)
        {
            AttackSpecialEnforce();
        }
    }
}
