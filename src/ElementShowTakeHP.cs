/*
 * Displays one floating damage number. UIShowTakeHpController creates it and calls Init once, then
 * activates it and calls SetTxtHp for each hit; the element deactivates itself after a delay so
 * the pool can hand it out again.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ElementShowTakeHP : MonoBehaviour
{
    public Text txtHp;
    public GameObject mObj;
    private RectTransform mRectTrans;
    private UIShowTakeHpController showTakeHpController;

    public void Init(UIShowTakeHpController showTakeHpController)
    {      
        this.showTakeHpController = showTakeHpController;
        mObj = this.gameObject;
        this.mRectTrans = this.mObj.GetComponent<RectTransform>();
    }
    public void SetTxtHp(string strTakeDamage, Color color, Vector3 pos)
    {
        this.txtHp.text = strTakeDamage;
        this.txtHp.color = color;
        this.mRectTrans.position = pos;
        // Cancels any earlier hide timer, so a reused element stays visible for the full delay
        // after its newest text.
        StopAllCoroutines();
        StartCoroutine(HideTxtTakeDamage());
    }

    IEnumerator HideTxtTakeDamage()
    {
        yield return Yielders.Get(1f);
        mObj.SetActive(false);
    }
}
