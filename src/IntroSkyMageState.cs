/*
 * Runs the sky mage's entry: it plays the appear animation, teleports the mage forward toward the
 * nearest opposing ground character by at most a blink limit, and after the animation's length
 * switches to the move-to-tower state. The blink limit is half the distance between the first two
 * active towers, or stays at 3.6 when there are fewer than two. The appear sound plays only for
 * player 0.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class IntroSkyMageState : IntroStateCharacter
{
    private float maxBlink = 3.6f;
    private Vector3 tempVector3 = new Vector3(0, 0, 0);

    public IntroSkyMageState()
    {
    }

    public override void StartState()
    {
        this.characterController.aniController.aniSkeleton.ClearState();
        this.characterController.aniController.SetAniApear();
        // Started after SetAniApear, since the coroutine reads the length of the current animation
        // to know how long to wait.
        StartCoroutine(ChangeStateMoveToTower());
        GetMaxBlink();
        // If no opposing ground character lies ahead, dist is 999 and the cap below applies, e.g.
        // towers 10 apart give a jump of 5.
        float dist = GetDistWithEnemy();

        if (dist > maxBlink)
        {
            dist = maxBlink;
        }

        tempVector3 = characterController.mtrans.position;
        // direction −1 moves toward +x and any other value toward −x, matching the side
        // GetDistWithEnemy searches.
        if (characterController.direction == -1)
        {
            tempVector3.x += dist;
        }
        else
        {
            tempVector3.x -= dist;
        }
        characterController.mtrans.position = tempVector3;
        
        if (characterController.idPlayer != 0)
        {
            return;
        }
        AudioAssistant.Shot(StringHelper.SKY_MAGE_APPEAR_SOUND);
    }
    protected override IEnumerator ChangeStateMoveToTower()
    {
        this.timeIntro = this.characterController.aniController.GetTimeAniCurrent();
        yield return new WaitForSeconds(this.timeIntro);
        this.stateController.TransitionToState(this.stateController.moveToTowerState);
    }

    private float GetDistWithEnemy()
    {
        float dist = 999f;
        float distMin = 999f;

        SceneGameController sgController = this.characterController.playerController.sceneManager;
        PlayerController enemyControler;
        // Only two player controllers are used: player 0 faces index 1 and every other id faces
        // index 0.
        if (this.characterController.playerController.idPlayer == 0)
        {
            enemyControler = sgController.listPlayerController[1];
        }
        else
        {
            enemyControler = sgController.listPlayerController[0];
        }

        for (int i = 0; i < enemyControler.listCharacter.Count; i++)
        {
            if (enemyControler.listCharacter[i].dataCharacter.typeMoveCharacter != TypeMoveCharacter.GROUND)
            {
                continue;
            }

            // Only characters ahead count: with direction −1 those at or to the right of the mage,
            // otherwise those at or to the left.
            if (characterController.direction == -1)
            {
                if (characterController.mtrans.position.x > enemyControler.listCharacter[i].mtrans.position.x)
                {
                    continue;
                }
            }
            else
            {
                if (characterController.mtrans.position.x < enemyControler.listCharacter[i].mtrans.position.x)
                {
                    continue;
                }
            }

            // Measured to the x from GetPosXHitChacter rather than to the target's centre.
            dist = Mathf.Abs(this.characterController.mtrans.position.x - GetPosXHitChacter(enemyControler.listCharacter[i]));
            if (dist < distMin)
            {
                distMin = dist;
            }
        }
        return distMin;
    }

    private float GetPosXHitChacter(BaseCharacterController character)
    {
        // Shifts the centre by rangerBody: a character facing −1 gives x + rangerBody, any other
        // gives x − rangerBody; e.g. x 4, rangerBody 0.5 and direction −1 give 4.5.
        if (character.direction == -1)
        {
            return character.mtrans.position.x + character.publicInfo.rangerBody;
        }

        return character.mtrans.position.x - character.publicInfo.rangerBody;
    }

    private void GetMaxBlink()
    {
        List<TowerController> listTower = characterController.playerController.sceneManager.listTowerActiveController;

        // With fewer than two active towers maxBlink keeps its current value, 3.6 at first.
        if (listTower.Count < 2)
        {
            return;
        }

        float distTower = Mathf.Abs(listTower[0].mtrans.position.x- listTower[1].mtrans.position.x);
        maxBlink = distTower / 2;
    }
}
