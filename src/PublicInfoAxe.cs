/*
 * Axe public info: on first init it finds the throw-axe collider and weapon on the throw transform
 * and links the weapon to the axe. The collider starts switched off, so it can only hit while an
 * attack enables it.
 */
using UnityEngine;

public class PublicInfoAxe : PublicInfoCharacter
{
    public Transform transAttackThrowAxe;

    public BoxCollider2D boxThrowAxe2D { get; set; }

    public WeaponAxeController weaponExeController;

    public override void InitFirst(BaseCharacterController characterController)
    {
        base.InitFirst(characterController);
        boxThrowAxe2D = transAttackThrowAxe.GetComponent<BoxCollider2D>();
        weaponExeController = transAttackThrowAxe.GetComponent<WeaponAxeController>();
        weaponExeController.Init((AxeController)characterController, this);
        boxThrowAxe2D.enabled = false;
        isInit = true;
    }
}
