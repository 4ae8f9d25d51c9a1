/*
 * Asset holding one level's base item rewards and hero IDs, with a lookup of quantity by item id.
 */
using System.Collections.Generic;
using UnityEngine;

[CreateAssetMenu(menuName = "ScriptableObject/DataLevelUpReward", fileName = "LevelUpReward_1.asset")]
public class LevelUpRewardData : ScriptableObject
{
    public List<BaseItemReward> listBaseData = new List<BaseItemReward>();
    public List<IDHeroes> listIdCharacter = new List<IDHeroes>();

    /// <summary>
    /// Returns the quantity of the first matching entry, so later duplicates are ignored; 0 when
    /// the id is absent.
    /// </summary>
    public int GetQuantityOfValue(BaseDataUserID id)
    {
        for (int i = 0; i < listBaseData.Count; i++)
        {
            if(listBaseData[i].id != id)
            {
                continue;
            }
            return listBaseData[i].quantity;
        }
        return 0;
    }
}
