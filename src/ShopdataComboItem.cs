/*
 * Asset grouping six item IDs into one combo, plus an integer field.
 */
using UnityEngine;

[CreateAssetMenu(fileName = "DataComboItem_1.asset", menuName = "ScriptableObject/DataShopComboItem")]
public class ShopdataComboItem : ScriptableObject
{
    public int checkChange;
    public IdItem[] listItem = new IdItem[6];
}
