/*
 * Walking state: each update runs moveToTowerAction and asks attackEnemyDecide whether to switch
 * to attackState, and otherwise stays in this state.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.Events;
public class MoveToTowerStateCharacter : BaseCharacterState
{
   
    public override void Init(BaseCharacterController characterController)
    {
        base.Init(characterController);
        actions                  = new BaseCharacterAction[1];
        // Init reads the action, the decision and attackState from the state controller, so they
        // must exist before this runs, as InitConstant arranges.
        actions[0]               = stateController.moveToTowerAction;


        transitions              = new BaseCharactorTransition[1];
        transitions[0]           = new BaseCharactorTransition();
        transitions[0].decision  = characterController.stateController.attackEnemyDecide;
        transitions[0].trueState = characterController.stateController.attackState;        
        // remainState is null, so a false decision keeps this state.
        transitions[0].falseState= characterController.stateController.remainState;
    }


    public override void StartState()
    {
        characterController.SetDirectionToTower();

        characterController.stateParameter.isMove = true;
    }

    public override void EndState()
    {
        base.EndState();
        characterController.stateParameter.isMove = false;
    }
}
