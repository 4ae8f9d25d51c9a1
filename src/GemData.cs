/*
 * An asset that describes one gem shop product: its store id, icon index, display texts, gem and
 * stamina amounts, and flags for daily, daily-quest, one-time and hot offers.
 */
using Sirenix.OdinInspector;
using Sirenix.Serialization;
using UnityEngine;


[CreateAssetMenu(menuName = "ScriptableObject/GemData", fileName = "GemData.asset")]
public class GemData : ScriptableObject
{
    public string id;
    public GemIndex index;
    public string descriptText;

    [TextArea]
    public string priceLocal;

    public int amountGem;
    public int amountStamina;
    public bool isDaily = false;
    /// <summary>
    /// dailyDay appears in the inspector only when isDaily is checked.
    /// </summary>
    [ShowIf("isDaily")]
    public int dailyDay;

    public bool isRewardAtDailyQuest = false;
    [ShowIf("isRewardAtDailyQuest")]
    public DailyQuestTypeId typeAddDailyQuest;

    public bool isOnlyBuyOnce=false;

    

    public bool isHot = false;
}
