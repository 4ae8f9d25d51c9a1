/*
 * Holds a character's runtime flags plus the attack type being carried out. Init resets them for
 * reuse, but leaves isAttackAuto and isNeverDie at their current values and copies
 * isResistingKnockBlack from the character's data.
 */
using UnityEngine;

public class CharacterStateParameter
{
    // 0 la chua danh; 1 la short, 2 la long, 3 la S3

    // 0 la bình thường, 1 Là attack short, 2 là attack long, 3 là skill 3

    public int typeEnforceAttack = 0;
    public bool isMove = false;
    public bool isDie = false;
    public bool isVictory = false;
    public bool isAbleSkillSpecial = false;
    public bool isRequestActiveSkillSpecial = false;
    public bool isDoingAttack = false;
    public bool isFisrtActiveSkill = true;
    public bool isReduceDamage = false;
    public bool isAttackAuto = false;
    public bool isEndgame = false;
    public bool isNeverDie = false;
    public bool isStun = false;
    public bool isResistingKnockBlack = false;

    public BaseCharacterController characterController;

    public void Init(BaseCharacterController characterController)
    {
        this.characterController = characterController;
        typeEnforceAttack = 0;
        isReduceDamage = false;
        isMove = false;
        isDie = false;
        isVictory = false;
        isAbleSkillSpecial = false;
        isRequestActiveSkillSpecial = false;
        isDoingAttack = false;
        isEndgame = false;
        isStun = false;
        isFisrtActiveSkill = true;
        // characterController and its dataCharacter must be non-null here, since Init reads them.
        isResistingKnockBlack = characterController.dataCharacter.isResistance;
    }
}
