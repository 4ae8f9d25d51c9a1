using Spine.Unity;
using System;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Character demo is the character in show coll
/// </summary>
public class CharacterDemoItem : MonoBehaviour
{
    /// <summary>
    /// Shared base for hero previews that show a Spine character and switch animations on a timer.
    /// </summary>
    public SkeletonGraphic graphicSpine;
    protected IDHeroes currentID = IDHeroes.NONE;

    protected DataAniCharacter dataAnim;

    /// <summary>
    /// init it with hero id, and spine
    /// </summary>
    /// <param name="idHero"></param>
    public void Init(IDHeroes idHero)
    {
        // Repeating the same hero returns early so its animation keeps running. NONE always
        // passes, so the spine is hidden and the timer stopped every time.
        if (currentID == idHero && idHero != IDHeroes.NONE) return;
        currentID = idHero;
        if (idHero == IDHeroes.NONE)
        {
            graphicSpine.gameObject.SetActive(false);
            CancelInvoke("ChangeAnimation");
        }
        else
        {
            var dResouce = DataController.Instance.dataResource;
            int index = DataConfig.HASH_ID_HEORES[(int)idHero];
            graphicSpine.skeletonDataAsset = dResouce.listDataSkeletonHero[index];
            dataAnim = dResouce.listAniCharacter[index];
            graphicSpine.Initialize(true);
            // Switching off then on sends the object through disable and enable even when it was
            // already active.
            graphicSpine.gameObject.SetActive(false);
            graphicSpine.gameObject.SetActive(true);
            SetOrder();
            CancelInvoke("ChangeAnimation");
            // Cancelling first stops timers from stacking. Each Init starts at once and repeats
            // every 5 to 8 seconds.
            InvokeRepeating("ChangeAnimation", 0, UnityEngine.Random.Range(5f, 8f));
        }
    }

    protected virtual void SetOrder() { }
    /// <summary>
    /// change animation when this object available, may pause for a while
    /// </summary>
    protected void ChangeAnimation()
    {
        // The timer lives on this component, so it keeps firing while the spine is hidden; nothing
        // is queued then.
        if (!graphicSpine.gameObject.activeSelf) return;
        // Queued behind the current entry, unlike SetAnimation in ChangeAnimationInstant, which
        // replaces it at once.
        graphicSpine.AnimationState.AddAnimation(0, RandomAnim, true, 0);
    }


    /// <summary>
    /// change animation with customed animation name
    /// </summary>
    protected void ChangeAnimation(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf) return;
        graphicSpine.AnimationState.AddAnimation(0, animName, true, 0);
    }


    /// <summary>
    /// change animation right away
    /// </summary>
    protected void ChangeAnimationInstant(string animName)
    {
        if (!graphicSpine.gameObject.activeSelf) return;
        graphicSpine.AnimationState.SetAnimation(0, animName, true);
    }

    /// <summary>
    /// get a random animation name
    /// </summary>
    string RandomAnim
    {
        get
        {
            // Integer Range excludes 3, so idle, move and run each get a third and the "attack"
            // default is never returned.
            int index = UnityEngine.Random.Range(0, 3);
            string animName = "attack";
            switch (index)
            {
                case 0: 

                    animName = dataAnim.idle.ToString(); 
                    break;
                case 1:
                    animName = dataAnim.move.ToString();
                    break;
                case 2:
                    animName = dataAnim.run.ToString();
                    break;
            }
            return animName;
        }
    }
}
