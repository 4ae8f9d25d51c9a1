/*
 * Shows a hero preview on the upgrade screen, building on the base demo item. The hero is tinted
 * black while locked. When unlocked, a click plays a random attack animation. ShowUpgrade plays
 * the win animation, then shows one floating text per non-zero bonus stat, 0.8 seconds apart, and
 * finally restarts the periodic animation changes.
 */
using DG.Tweening;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class HeroesUpgradeDemo : CharacterDemoItem
{
    private float tempValue;
    private Coroutine bubbleCoroutine;
    private bool isUnlocked;
    /// <summary>
    /// The same flag sets both the tint and whether clicks play attacks.
    /// </summary>
    public void SetColorClear(bool isWhite)
    {
        isUnlocked = isWhite;
        graphicSpine.color = isWhite ? Color.white : Color.black;
    }

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(AttackWhenClicked);
    }

    private void AttackWhenClicked()
    {
        if (!isUnlocked)
            return;
        // Random.Range with ints excludes the upper bound, so the index is 0, 1 or 2, one value
        // per attack animation.
        int index = Random.Range(0, 3);
        string animationName = string.Empty;
        switch (index)
        {
            case 0:
                animationName = dataAnim.attack1.ToString();
                break;
            case 1:
                animationName = dataAnim.attack2.ToString();
                break;
            case 2:
                animationName = dataAnim.attack3.ToString();
                break;

        }
        // SetAnimation replaces the current animation at once, while ChangeAnimation queues its
        // animation after the current one.
        ChangeAnimationInstant(animationName);
    }

    public void ShowUpgrade(AttributeCharacterShow bonusPart)
    {
        // A running sequence is stopped, so two bonus sequences never interleave their texts.
        if (bubbleCoroutine != null)
            StopCoroutine(bubbleCoroutine);
        bubbleCoroutine = StartCoroutine(IShoeBonus(bonusPart));
    }

    private IEnumerator IShoeBonus(AttributeCharacterShow bonusPart)
    {
        // The repeating invoke is stopped first so it cannot queue another animation over the win
        // animation during the sequence.
        CancelInvoke("ChangeAnimation");
        ChangeAnimation(dataAnim.win.ToString());
        Dictionary<string, float> listTemp = new Dictionary<string, float>()
        {
            {"Countdown Ultimate", bonusPart.countDownUtil},
            {"Countdown Spawn" ,bonusPart.countDownSpawn },
            {"S1 Damage ", bonusPart.s1Dame },
            {"S2 Damage", bonusPart.s2Dame },
            {"S3 Damage", bonusPart.s3dame },
            {"S1 Range", bonusPart.s1Ranger },
            {"S2 Range" , bonusPart.s2ranger },
            {"S3 Range", bonusPart.s3Ranger},
            {"Health", bonusPart.hp },
            {"Speed" , bonusPart.speed},
            {"Mana Cost", bonusPart.manaCost }
        };


        foreach (var child in listTemp)
        {
            // Zero bonuses are skipped. Example: hp 20 with everything else at 0 shows only
            // "Health + 20".
            if (child.Value == 0)
                continue;
            string tempString = string.Format("{0} + {1}", child.Key, child.Value);
            ScoreBubble.Bubbling(tempString, transform.position, 1);
            yield return Yielders.Get(0.8f);

        }
        // Periodic animation changes resume with a new interval of 5 to 8 seconds.
        InvokeRepeating("ChangeAnimation", 0, Random.Range(5f, 8f));
    }
}
