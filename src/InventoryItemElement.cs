/*
 * Displays one inventory item whose avatar and border are set once. Each redraw sets its amount
 * text and hides the element when the player holds none.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryItemElement : MonoBehaviour
{
    [SerializeField] Image imgAvatar;
    [SerializeField] Image imgBorder;
    [SerializeField] Text txtAmount;

    public void SetUnchangaleData(Sprite avatar, Sprite border)
    {
        imgAvatar.sprite = avatar;
        imgBorder.sprite = border;
    }

    public void SetChangaleData(string amount, bool isHadItem)
    {
        txtAmount.text = amount;
        gameObject.SetActive(isHadItem);
    }
}
