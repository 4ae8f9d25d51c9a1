/*
 * Runs a fire mage fireball that may knock the hit character back after base hit handling.
 * Knockback needs a special-skill fireball from a mage of star 3 or higher, and a random roll
 * under the owner's passive rate. Strength comes from the owner's third bonus skill, and direction
 * is set from the owner's directionTower.
 */
using UnityEngine;
public class BallFireMage : BaseWeaponController
{
    private int starActiveKnockBack = 3;
    private float distanceKnockBack = 1.0f;
    public override void ColliderTargetCharacter(GameObject gameobj)
    {
        base.ColliderTargetCharacter(gameobj);
        BaseCharacterController characterController = gameobj.GetComponent<BaseCharacterController>();
        if (IsActiveKnockBack())
        {
            int dir = -1;
            // directionTower -1 gives a knockback direction of 1; any other value gives -1.
            if (this.characterController.directionTower == -1)
            {
                dir = 1;
            }
            else
            {
                dir = -1;
            }
            // starActiveKnockBack - 1 indexes the third bonus skill entry, whose valueSkill sets
            // the strength.
            characterController.characterBehaviorController.KnockedBack(this.characterController.dataCharacter.listBonousActiveSkills[starActiveKnockBack - 1].valueSkill, dir);
        }
    }

    private bool IsActiveKnockBack()
    {
        if(characterController.infoParameter.star < starActiveKnockBack ||  !isSkillSpecial)
        {
            return false;
        }
        float randomProb = characterController.GetRateUpSkillPassive(starActiveKnockBack);
        // Yields 0 to 100 inclusive, and knockback happens when the roll is at most the rate.
        // Example: rate 20 → 21 of 101 values.
        int random = UnityEngine.Random.Range(0, 101);
        if(random > randomProb)
        {
            return false;
        }
        return true;
    }
}
