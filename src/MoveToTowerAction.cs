/*
 * Each call plays the move animation and drives the body horizontally at infoParameter.speed.
 */
using UnityEngine;

public class MoveToTowerAction : BaseCharacterAction
{
    protected  Vector2 velocity = new Vector2(0, 0);

    public override void StartAction()
    {

    }


    public override void Act()
    {

        characterController.aniController.SetAniMove();

        // Direction -1 moves toward +x; the y velocity is always written as 0.
        if (characterController.direction == -1)
        {
            velocity.x = characterController.infoParameter.speed;
           
        }
        else
        {
            velocity.x = -characterController.infoParameter.speed;
        }
        characterController.rig2d.velocity = velocity;
    }
}
