/*
 * Pools floating damage numbers. Init registers ShowTakeDamage as the single damage callback, and
 * each hit reuses an inactive ElementShowTakeHP or creates a new one, then shows the rounded
 * absolute damage at the given position, in a colour chosen by damage type.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class UIShowTakeHpController : MonoBehaviour
{
    public GameObject objPrefabText;
    public List<Color> listColorTakeDamage = new List<Color>();
    private List<ElementShowTakeHP> listElementShowHP = new List<ElementShowTakeHP>();

    public void Init()
    {
        EventGamePlayManager.instance.sendShowTakeDamage = ShowTakeDamage;
    }

    void ShowTakeDamage(float damage, TypeTakeDamgeColor typeTakeDamage, Vector3 pos)
    {
        ElementShowTakeHP elementShowTakeHP = GetElementShowHP();
        elementShowTakeHP.mObj.SetActive(true);
        // The damage type's integer value indexes listColorTakeDamage, so the list needs an entry
        // for each type; a damage of -12.6 is shown as 13.
        elementShowTakeHP.SetTxtHp(Mathf.Round(Mathf.Abs(damage)).ToString(), listColorTakeDamage[(int)typeTakeDamage], pos);
    }
    
    public ElementShowTakeHP GetElementShowHP()
    {
        ElementShowTakeHP elementShowHP = null;
        for (int i = 0;i < listElementShowHP.Count; i++)
        {
            // The loop does not stop at a match, so the last inactive element found is the one
            // reused.
            if (!listElementShowHP[i].isActiveAndEnabled)
            {
                elementShowHP = listElementShowHP[i];
            }
        }
        if (elementShowHP == null)
        {
            elementShowHP = Instantiate<GameObject>(objPrefabText, transform).GetComponent<ElementShowTakeHP>();
            elementShowHP.Init(this);
            listElementShowHP.Add(elementShowHP);
        }
        return elementShowHP;
    }
}
