/*
 * Decides whether the champion can attack and picks its target by horizontal distance only.
 * IsAbleAttack first tries the special attack and falls back to the short attack. Each search
 * scans the opposing player's characters for the nearest one that is on the ground and not ruled
 * out by IsOvercomming, then lets the opposing tower win if it is strictly nearer and strictly in
 * range. The winner's hit point, or the tower's centre, becomes posTarget, and the chosen
 * TypeAttack is stored on infoParameter.
 */
using UnityEngine;

public class AttackChampionDicede : AttackCharacterDecide {
    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }
    
    // Trả ve true nếu có chác kích hoat dc target
    protected override bool IsAbleAttack()
    {
        float dist = DIS_MAX;
        bool result = false;
        // distMin must start at DIS_MAX here because IsAbleAttackSpecial does not reset it; when
        // the special search returns false it has not changed distMin, so the short search below
        // also starts from DIS_MAX.
        distMin = dist;

        if (IsAbleAttackSpecial())
        {
            result = true;
            return result;
        }

        // Find thg target
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, otherController))
            {
                continue;
            }

            // Only x positions are compared, so a target above or below counts as close as one at
            // the same height.
            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character
            if (dist > characterController.infoParameter.rangerAttackShort || dist > distMin)
            {
                // An enemy exactly at range is kept, and one at the same distance as the current
                // best replaces it, since both tests use a strict greater-than.
                continue;
            }

            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            result = true;
        }

        // Kiem tra tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        // The tower needs strict less-than on both tests, so an enemy and the tower at equal
        // distance leave the enemy chosen. Example: range 2, nearest enemy at 1.5 and tower point
        // at 1.2 gives the tower.
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackShort)
        {
            distMin = dist;

            // Lay trung tam tower attack
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            result = true;
        }

        // Assigned on every call, including when nothing was found, in which case infoParameter
        // receives whatever posTarget already held.
        characterController.infoParameter.posTarget = posTarget;
        return result;
    }

    // Sẽ check có dương mục tiêu hay không khi đã là target. Khi đó mới dc mục tiêu target
    protected override bool IsAbleAttackSpecial()
    {
        float dist = DIS_MAX;
        bool result = false;

        // Special targeting needs both the skill to be available and auto attack on; otherwise it
        // returns false without touching distMin or any target.
        if (!characterController.stateParameter.isAbleSkillSpecial)
        {
            return result;
        }

        if (!characterController.stateParameter.isAttackAuto)
        {
            return result;
        }

        // Tim target ontarget
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, otherController))
            {
                continue;
            }

            dist = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            dist = Mathf.Abs(dist);

            // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character
            if (dist > characterController.infoParameter.rangerAttackSpecial || dist > distMin)
            {
                continue;
            }

            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = dist;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }

        // Kiem tra tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        if (dist < distMin && dist < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = dist;

            // Lay trung tam tower attack
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            result = true;

        }

        return result;
    }
}
