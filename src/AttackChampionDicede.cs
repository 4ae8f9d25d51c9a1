using UnityEngine;

public class AttackChampionDicede : AttackCharacterDecide {
    public override void Init(BaseCharacterController controller)
    {
        base.Init(controller);
    }
    
    // Trả ve true nếu có chác kích hoat dc target
    protected override bool IsAbleAttack()
    {
        float posEnemyX = DIS_MAX;
        bool result = false;
        distMin = posEnemyX;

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

            posEnemyX = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            posEnemyX = Mathf.Abs(posEnemyX);

            // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character
            if (posEnemyX > characterController.infoParameter.rangerAttackShort || posEnemyX > distMin)
            {
                continue;
            }

            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = posEnemyX;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            result = true;
        }

        // Kiem tra tower
        posEnemyX = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        posEnemyX = Mathf.Abs(posEnemyX);
        if (posEnemyX < distMin && posEnemyX < characterController.infoParameter.rangerAttackShort)
        {
            distMin = posEnemyX;

            // Lay trung tam tower attack
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SHORT;
            result = true;
        }

        characterController.infoParameter.posTarget = posTarget;
        return result;
    }

    // Sẽ check có dương mục tiêu hay không khi đã là target. Khi đó mới dc mục tiêu target
    protected override bool IsAbleAttackSpecial()
    {
        float posEnemyX = DIS_MAX;
        bool result = false;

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

            posEnemyX = characterController.mtrans.position.x - characterController.playerControllerOther.listCharacter[i].mtrans.position.x;
            posEnemyX = Mathf.Abs(posEnemyX);

            // Nếu rag đánh < dis attack hiện cạnh & < distance hiện tại thì add character
            if (posEnemyX > characterController.infoParameter.rangerAttackSpecial || posEnemyX > distMin)
            {
                continue;
            }

            if (!otherController.infoParameter.isMoveGroud)
            {
                continue;
            }

            distMin = posEnemyX;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            posTarget = characterController.playerControllerOther.listCharacter[i].publicInfo.pointByHit.position;
            characterController.infoParameter.posTarget = posTarget;
            result = true;
        }

        // Kiem tra tower
        posEnemyX = characterController.mtrans.position.x - GetPosXAttackTower(characterController, characterController.towerControllerOther.mtrans.position.x);
        posEnemyX = Mathf.Abs(posEnemyX);
        if (posEnemyX < distMin && posEnemyX < characterController.infoParameter.rangerAttackSpecial)
        {
            distMin = posEnemyX;

            // Lay trung tam tower attack
            posTarget = characterController.towerControllerOther.mtrans.position;
            characterController.infoParameter.typeAttack = TypeAttack.ATTACK_SPECIAL;
            characterController.infoParameter.posTarget = posTarget;
            result = true;

        }

        return result;
    }
}
