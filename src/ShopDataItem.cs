/*
 * Shop item asset that adds rarity, fusion components, a required unit level and fifteen stat
 * bonuses, and turns the non-zero bonuses into rich-text lines for display. The fusion cost comes
 * from DataController by rarity.
 */
using System.Text;
using UnityEngine;
using Sirenix.OdinInspector;

[CreateAssetMenu(fileName = "DataItem.asset", menuName = "ScriptableObject/DataShopItem")]
public class ShopDataItem : AbstractItemShop
{
    public Rarity theRarity;
    public ComponentItem[] listComponents;
    public int requireUnitLevel = 1;

    [InfoBox("This array store all value that item add to character.\n" +
        " Order : \n " +
        "0. ulti countdown . \n" +
        "1. character spawn countdown  \n" +
        "2. Skill 1 damage  \n" +
        "3. Skill 1 ranger  \n" +
        "4. Skill 2 damage  \n" +
        "5. Skill 2 ranger  \n" +
        "6. Skill special damage  \n" +
        "7. Skill special ranger  \n" +
        "8. character health  \n" +
        "9. character move  \n" +
        "10. not know 0  \n" +
        "11. not know 1  \n" +
        "12. not know 2  \n" +
        "13. not know 3  \n" +
        "14. not know 4 ")]
    public float[] listAttribute = new float[15];
    /// <summary>
    /// Labels for listAttribute slots 0 to 9 only, in the same order; slots 10 to 14 have no label
    /// and are never shown.
    /// </summary>
    private static string[] nameAttribute = { "S3 countdown",
                                                "Hero countdown",
                                                "Skill 1 damage",
                                                "Skill 1 range",
                                                "Skill 2 damage",
                                                "Skill 2 range",
                                                "SS damage",
                                                "SS range",
                                                "Hero HP",
                                                "Movement"};
    public string GetStringIndexAttribute
    {
        get
        {
            StringBuilder txt = new StringBuilder();
            string lineFormat = "[{0}] <color=yellow>+{1}</color> \n";
            // Loops over the label count, so listAttribute must hold at least ten values. Zero
            // bonuses are skipped; with listAttribute[2] = 5 the line reads [Skill 1 damage]
            // followed by +5 in yellow.
            for (int i = 0; i < nameAttribute.Length; i++)
            {
                if (listAttribute[i] == 0) continue;
                txt.Append(string.Format(lineFormat, nameAttribute[i], listAttribute[i]));
            }
            return txt.ToString();
        }
    }

    public int getFusionCost { get { return DataController.Instance.GetFusionCost((int)theRarity); } }

    /// <summary>
    /// True when the item has at least one fusion component; listComponents must not be null.
    /// </summary>
    public bool isHasItemFusion()
    {
        return listComponents.Length > 0;
    }
}
