/*
 * Holds a hero's numeric stats for display, plus its star count and skill levels. MinusAttribute
 * returns a new object with the field-by-field difference a − b. AddAttribute adds another
 * object's stats into this one in place. RoundAll rounds every float stat to two decimals.
 */
using UnityEngine;

public class AttributeCharacterShow
{
    public float hp;
    public float speed;
    public float countDownSpawn;
    public float countDownUtil;
    public float manaCost;
    public float s1Ranger;
    public float s2ranger;
    public float s3Ranger;
    public float s1Dame;
    public float s2Dame;
    public float s3dame;

    public int star;
    public int[] levelSkill;

    /// <summary>
    /// Only the floats are subtracted; star and levelSkill come from a. The same levelSkill array
    /// is shared, not copied. Example: a.hp 120 and b.hp 100 give hp 20.
    /// </summary>
    public static AttributeCharacterShow MinusAttribute(AttributeCharacterShow a, AttributeCharacterShow b)
    {
        AttributeCharacterShow result = new AttributeCharacterShow();
        result.hp = a.hp - b.hp;
        result.speed = a.speed - b.speed;
        result.countDownSpawn = a.countDownSpawn - b.countDownSpawn;
        result.countDownUtil = a.countDownUtil - b.countDownUtil;
        result.manaCost = a.manaCost - b.manaCost;
        result.s1Ranger = a.s1Ranger - b.s1Ranger;
        result.s2ranger = a.s2ranger - b.s2ranger;
        result.s3Ranger = a.s3Ranger - b.s3Ranger;
        result.s1Dame = a.s1Dame - b.s1Dame;
        result.s2Dame = a.s2Dame - b.s2Dame;
        result.s3dame = a.s3dame - b.s3dame;
        result.star = a.star;
        result.levelSkill = a.levelSkill;
        return result;
    }

    /// <summary>
    /// Floats are summed. star keeps the larger of the two values. levelSkill is replaced by
    /// other's array whenever other has one, with no merging.
    /// </summary>
    public void AddAttribute(AttributeCharacterShow other)
    {
        hp += other.hp;
        speed += other.speed;
        countDownSpawn += other.countDownSpawn;
        countDownUtil += other.countDownUtil;
        manaCost += other.manaCost;
        s1Ranger += other.s1Ranger;
        s2ranger += other.s2ranger;
        s3Ranger += other.s3Ranger;
        s1Dame += other.s1Dame;
        s2Dame += other.s2Dame;
        s3dame += other.s3dame;
        if (other.star > star)
        {
            star = other.star;
        }
        if (other.levelSkill != null)
        {
            levelSkill = other.levelSkill;
        }
    }

    public void RoundAll()
    {
        hp = Round(hp);
        speed = Round(speed);
        countDownSpawn = Round(countDownSpawn);
        countDownUtil = Round(countDownUtil);
        manaCost = Round(manaCost);
        s1Ranger = Round(s1Ranger);
        s2ranger = Round(s2ranger);
        s3Ranger = Round(s3Ranger);
        s1Dame = Round(s1Dame);
        s2Dame = Round(s2Dame);
        s3dame = Round(s3dame);
    }

    /// <summary>
    /// Scales by 100, rounds and scales back: 1.234 becomes 123.4, then 123, then 1.23.
    /// </summary>
    private static float Round(float value)
    {
        return Mathf.Round(value * 100f) / 100f;
    }
}
