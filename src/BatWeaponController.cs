/*
 * Adds nothing to BaseWeaponController and inherits all of its behaviour.
 */
using UnityEngine;

public class BatWeaponController : BaseWeaponController {

}
