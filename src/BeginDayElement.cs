/*
 * Shows one day of the login reward strip and animates its state. SetBaseData fills either the
 * base-data image with a plain amount or the card image with an "x" amount, and labels the tile
 * with its one-based day. SetState compares the stored index with the current day. Earlier days
 * are grayed. The current day is grayed, its amount is scrambled back in and its marker pulses.
 * Later days hide the marker.
 */
using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

public class BeginDayElement : MonoBehaviour
{
    [SerializeField]
    private Text txtDayName;

    [SerializeField]
    private Text txtAmountBaseBonus;

    [SerializeField]
    private Text txtAmountCardBonus;

    [SerializeField]
    private Image imgAvatar;

    [SerializeField]
    private Image imgBaseData;

    [SerializeField]
    private GameObject getObj;

    private int index;

    [SerializeField]
    private Material grayMate;

    public void SetBaseData(int index, Sprite sprAvatar, int amount, TypeReward rewardType)
    {
        this.index = index;
        switch (rewardType)
        {
            case TypeReward.BASE_DATA:
                imgBaseData.sprite = sprAvatar;
                imgBaseData.SetNativeSize();
                txtAmountBaseBonus.text = amount.ToString();
                break;
            case TypeReward.CARD:
                imgAvatar.sprite = sprAvatar;
                txtAmountCardBonus.text = string.Format("x{0}", amount);
                break;
            default:
                break;
        }
        
        // Any type other than BASE_DATA, including types the switch ignores, shows the card
        // widgets.
        var isShowBase = rewardType == TypeReward.BASE_DATA;
        imgBaseData.gameObject.SetActive(isShowBase);
        txtAmountBaseBonus.gameObject.SetActive(isShowBase);

        imgAvatar.gameObject.SetActive(!isShowBase);
        txtAmountCardBonus.gameObject.SetActive(!isShowBase);
        // Index 0 is shown as Day 1.
        txtDayName.text = string.Format("Day {0}", index + 1);
    }

    public void SetState(int indexer)
    {
        if (index < indexer)
        {
            DoChoosed();
        } else if(index == indexer)
        {
            DoChoosing();
        } else if(index > indexer)
        {
            getObj.SetActive(false);
        }
    }

    private void DoChoosing()
    {
        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;
        // SetLoops(-1, Yoyo) repeats the 0.5 s scale to 1.2 and back with no end.
        getObj.transform.DOScale(new Vector3(1.2f, 1.2f, 1.2f), 0.5f).SetLoops(-1, LoopType.Yoyo);

        // Only the amount text that SetBaseData activated is in the hierarchy, so only one of
        // these blocks runs. The text is cleared and then typed back over 2 seconds.
        if( txtAmountBaseBonus.gameObject.activeInHierarchy)
        {
            string rootStr = txtAmountBaseBonus.text;
            txtAmountBaseBonus.text = string.Empty;
            txtAmountBaseBonus.DOText(rootStr, 2.0f, false, DG.Tweening.ScrambleMode.All);
        }

        if (txtAmountCardBonus.gameObject.activeInHierarchy)
        {
            string rootStr = txtAmountCardBonus.text;
            txtAmountCardBonus.text = string.Empty;
            txtAmountCardBonus.DOText(rootStr, 2.0f, false, DG.Tweening.ScrambleMode.All);
        }
    }

    private void DoChoosed()
    {
        imgBaseData.material = grayMate;
        imgAvatar.material = grayMate;
    }
}
