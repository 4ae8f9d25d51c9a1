using UnityEngine;

/// <summary>
/// Chooses the Bat's attack type and target. It tries special, then short, then long, and the first
/// kind that finds a target wins.
/// </summary>
public class AttackBatDecide : AttackCharacterDecide {

    // Rage attack từ trên xuống
    private float rangerAttackSky = 1.5f;

    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
        // Long attacks skip ground targets closer than 3 units on x (see the check further down).
        disMinAbleAttack = 3.0f;
    }

    /// <summary>
    /// The order matters because each successful IsAttack call overwrites typeAttack and posTarget
    /// in infoParameter.
    /// </summary>
    protected override bool IsAbleAttack()
    {
        bool result = false;
        
        if (IsAbleAttackSpecial())
        {
            result = true;
            return result;
        }

        result = IsAttack(characterController.infoParameter.rangerAttackShort, TypeAttack.ATTACK_SHORT);

        if (result)
        {
            return result;
        }

        result = IsAttack(characterController.infoParameter.rangerAttackLong, TypeAttack.ATTACK_LONG);
        return result;
    }

    // Sẽ check có dương mục tiêu hay không khi đã là target. Khi đó mới dc mục tiêu target
    protected override bool IsAbleAttackSpecial()
    {
        bool result = false;

        // Special needs both the skill to be ready and auto attack to be on. Otherwise it returns
        // false without searching.
        if (characterController.stateParameter.isAbleSkillSpecial)
        {
            if (!characterController.stateParameter.isAttackAuto)
            {
                return result;
            }

            result = IsAttack(characterController.infoParameter.rangerAttackSpecial, TypeAttack.ATTACK_SPECIAL);
        }
        return result;
    }

    /// <summary>
    /// Picks the enemy character or tower nearest on x that is in range for typeAttack. On every
    /// improvement it writes typeAttack and posTarget into infoParameter. It returns true if any
    /// candidate passed.
    /// </summary>
    private bool IsAttack(float rangerAttack, TypeAttack typeAttack)
    {
        float dist = DIS_MAX;
        bool result = false;

        // Reset on every call so that a distance from an earlier call never blocks this search.
        distMin = DIS_MAX;
        
        for (int i = 0; i < characterController.playerControllerOther.listCharacter.Count; i++)
        {
            BaseCharacterController otherController = characterController.playerControllerOther.listCharacter[i];
            if (IsOvercomming(characterController, otherController))
            {
                continue;
            }

            // Only the x gap counts; height is ignored.
            dist = characterController.mtrans.position.x - otherController.mtrans.position.x;
            dist = Mathf.Abs(dist);
            
            // Non-ground targets can only take the short attack, and must be strictly inside
            // rangerAttackShort and strictly nearer than distMin.
            if (!otherController.infoParameter.isMoveGroud)
            {
                // Bat khong danh bay dc voi S3
                if (typeAttack == TypeAttack.ATTACK_SPECIAL)
                {
                    continue;
                }

                // chi danh duoc attack short
                if (typeAttack == TypeAttack.ATTACK_SHORT)
                {
                    // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character. Chỉ đánh dc attac short nen chi add tam thoi khi co short
                    // Vậy dịch chuyển thì phải tìm lại vị trí mục tiêu

                    if (!(dist < characterController.infoParameter.rangerAttackShort && dist < distMin))
                    {
                        continue;
                    }

                    distMin = dist;
                    characterController.infoParameter.typeAttack = typeAttack;
                    posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                    characterController.infoParameter.posTarget = posTarget;
                    result = true;
                }
            }
            else
            {
                // Vd xét: Nếu ++++|----p=8.5 p1=27------++|+++. Đang mark target địch. Tầm đánh = 3. Nếu ngay chỗ character của biên thì phần đánh nằm ngoài tâm 
                // Biên là interpolateAttack. p = |   (p-p1) - biên   | = 18.5  > tầm đánh = 3, không đánh được vì khi vào là focus vào địch đầu tiên
                // Biên là interpolateAttack. p = |  dist +  biên   | = 18.5- 3  =15.5>tầm đánh = 3 không đánh được
                // Chấp nhận giá trị lớn hơn nếu đánh xa hơn
                if (typeAttack == TypeAttack.ATTACK_SHORT)
                {
                    // Ground targets never take the short attack in this search.
                    continue;
                }

                // This runs before the range checks below, which read distInterpolateAttack.
                GetDistInterpolate(characterController, otherController);
                
                // Special reach is rangerAttack + distInterpolateAttack / 2; with range 4 and
                // interpolate 2 that is 5.
                if (typeAttack == TypeAttack.ATTACK_SPECIAL)
                {
                    // song le vi tri dance attack
                    if (dist > rangerAttack + distInterpolateAttack / 2.0f || dist > distMin)
                    {
                        continue;
                    }
                }
                else
                {
                    // Long reach is rangerAttack + distInterpolateAttack, so 4 + 2 = 6. Targets
                    // closer than disMinAbleAttack are skipped. A distance equal to distMin still
                    // passes, so a later tie replaces an earlier one.
                    if (dist > rangerAttack + distInterpolateAttack || dist > distMin || dist < disMinAbleAttack)
                    {
                        continue;
                    }
                }

                // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character
                distMin = dist;
                characterController.infoParameter.typeAttack = typeAttack;
                posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
                characterController.infoParameter.posTarget = posTarget;
                result = true;
            }
        }

        // Kiem tra tower
        dist = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        dist = Mathf.Abs(dist);
        // The tower is checked after the characters and must be strictly nearer. Its reach is
        // plain rangerAttack with no interpolation, and it is aimed at the tower's position rather
        // than a hit point.
        if (dist < distMin && dist < rangerAttack)
        {
            distMin = dist;
            characterController.infoParameter.typeAttack = typeAttack;

            // Lay trung tam tower attack
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }
        return result;
    }
}
