/*
 * Plays Spine animations on track 0 of a SkeletonAnimation and reads bone positions for a
 * character. Animation names come either from Init(id, skeleton), which looks the hero up through
 * DataConfig.HASH_ID_HEORES and the resource list, or from the parameterless Init, which sets only
 * idle and die. Every SetAni method goes through PlayAnim, which remembers the last looped name in
 * nameAniCurrent so it can skip replaying it. The bone getters find their bone by name once and
 * cache it.
 */
using UnityEngine;
using Spine.Unity;
using Spine;

public class AniController : MonoBehaviour
{
    /// <summary>
    /// Name of the looping animation now on track 0. It is empty after a one-shot or after
    /// ResetAni, and PlayAnim compares against it.
    /// </summary>
    protected string nameAniCurrent;

    public SkeletonAnimation aniSkeleton;
    public Bone boneShooter;
    public Bone boneBody;
    public Bone boneFinishAttack;

    protected string nameRun;
    protected string nameIdle;
    protected string nameMove;
    protected string nameAttack1;
    protected string nameAttack2;
    protected string nameAttack3;
    protected string nameReady;
    protected string nameDie;
    protected string nameSkill;
    protected string nameWin;

    /// <summary>
    /// Bone names to look up in the skeleton. They must match the Spine data, or FindBone finds
    /// nothing.
    /// </summary>
    const string nameBoneShooter = "shooter";
    const string nameBoneFinishSkill = "finsh_attack";

    const string nameBoneBody = "torso_01";

    //-------------> Use for internal game------------
    private Vector3 posShooter = new Vector3(0, 0);
    private Vector3 posBody = new Vector3(0, 0);
    private Quaternion ratationShooter = Quaternion.identity;

    /// <summary>
    /// Must run before any SetAni call, since aniSkeleton is stored here and every playback goes
    /// through it. The id is the full character id, mapped to a data index the same way
    /// BaseCharacterController.InitConstant maps it.
    /// </summary>
    public void Init(int id,SkeletonAnimation aniSkeleton)
    {
        this.aniSkeleton = aniSkeleton;
        int index = DataConfig.HASH_ID_HEORES[id];
        DataAniCharacter aniData = DataController.Instance.dataResource.listAniCharacter[index];
        nameRun = aniData.run.ToString();
        nameIdle = aniData.idle.ToString();
        nameMove = aniData.move.ToString();
        nameAttack1 = aniData.attack1.ToString();
        nameAttack2 = aniData.attack2.ToString();
        nameAttack3 = aniData.attack3.ToString();
        nameReady = aniData.ready.ToString();
        nameDie = aniData.die.ToString();
        nameWin = aniData.win.ToString();

    }
    public void Init()
    {
        nameIdle = "idle";
        nameDie = "die";

    }
    #region Notifition
    public virtual void SetAniMove()
    {
        PlayAnim(nameMove, true);
    }

    public virtual void SetAniIntro()
    {
        PlayAnim(nameIdle, false);
    }

    public virtual void SetAniApear()
    {
        PlayAnim(nameReady, false);
    }
    public void SetHurt()
    {
        aniSkeleton.skeleton.SetColor(Color.red);
        // Invoke finds OffHurt by its string name, so renaming that method breaks the reset. After
        // 0.2 seconds the tint returns to white.
        Invoke("OffHurt", 0.2f);
    }

    void OffHurt()
    {
        aniSkeleton.skeleton.SetColor(Color.white);
    }

    public virtual void SetAniIdle()
    {
        PlayAnim(nameIdle, true);
    }

    public virtual void SetAniAttack()
    {
        PlayAnim(nameAttack1, false);
    }

    public virtual void SetAniVictory()
    {
        PlayAnim(nameWin, true);
    }

    public virtual void SetAniLose()
    {
        PlayAnim(nameDie, false);
    }

    public virtual void SetAniDie()
    {
        PlayAnim(nameDie, false);
    }
    public virtual void SetAniAttack2()
    {
        PlayAnim(nameAttack2, false);
    }
    #endregion
    public virtual void SetAniAttackSpecial()
    {
        PlayAnim(nameAttack3, false);
    }




    public virtual void PlayAnim(string animName, bool isLoop)
    {
        // Skips only when the same looped animation is already playing. A one-shot clears the
        // name, so two SetAniAttack calls in a row both restart the attack.
        if (nameAniCurrent == animName) return;
        try
        {
            // A name missing from the skeleton throws here. The error is logged, and the name is
            // still recorded below.
            aniSkeleton.state.SetAnimation(0, animName, isLoop);
        }
        catch
        {
            FunctionHelper.ShowDebugColor("No Name");

        }
        if (isLoop)
        {
            nameAniCurrent = animName;
        }
        else
        {
            nameAniCurrent = string.Empty;
        }
    }

    public float GetTimeAniCurrent()
    {
        // Duration of the entry on track 0, so it reflects whatever SetAnimation last started.
        // Track 0 must hold an entry when this is called.
        return aniSkeleton.state.GetCurrent(0).Animation.Duration;
    }


    public Vector3 GetPosBoneAttack()
    {
        // The bone is looked up once and cached in the public field. GetWorldPosition then maps it
        // into world space through this object's transform.
        if (boneShooter == null)
        {
            boneShooter = aniSkeleton.skeleton.FindBone(nameBoneShooter);
        }

        posShooter = boneShooter.GetWorldPosition(this.transform);
        return posShooter;
    }

    public Vector3 GetPosBoneBody()
    {
        if (boneBody == null)
        {
            boneBody = aniSkeleton.skeleton.FindBone(nameBoneBody);
        }
        posBody = boneBody.GetWorldPosition(this.transform);

        return posBody;
    }

    public Quaternion GetRotation()
    {
        if (boneShooter == null)
        {
            boneShooter = aniSkeleton.skeleton.FindBone(nameBoneShooter);
        }

        ratationShooter = boneShooter.GetQuaternion();
        return ratationShooter;
    }

    public Vector3 GetPosBoneFinishAttack()
    {
        if (boneFinishAttack == null)
        {
            boneFinishAttack = aniSkeleton.skeleton.FindBone(nameBoneFinishSkill);
        }

        // Reuses posShooter, the same scratch field as GetPosBoneAttack.
        posShooter = boneFinishAttack.GetWorldPosition(this.transform);
        return posShooter;
    }

    public void ResetAni()
    {
        // Clears every track and the remembered name, so the next PlayAnim plays even if it
        // matches the old loop.
        aniSkeleton.state.ClearTracks();
        nameAniCurrent = string.Empty;
    }

    public void PlayQueueTowAni(string nameAni1, bool isLoop1, string nameAni2, bool isLoop2, float delayTime)
    {
        // The second clip is queued after the first with the given delay. This bypasses PlayAnim,
        // so nameAniCurrent keeps its earlier value.
        aniSkeleton.state.SetAnimation(0, nameAni1, isLoop1);
        aniSkeleton.state.AddAnimation(0, nameAni2, isLoop2, delayTime);
    }
}
