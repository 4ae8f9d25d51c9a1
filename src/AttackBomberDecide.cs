/*
 * Bomber's attack decision; it adds nothing to AttackCharacterDecide.
 */
using Firebase.Analytics;
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;
using UnityEngine.SceneManagement;

public class AttackBomberDecide : AttackCharacterDecide
{
   
}
