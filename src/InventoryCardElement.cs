/*
 * Displays one hero card in the inventory. The avatar is set once, while the border sprite, the
 * amount text and the progress slider are refreshed on each redraw.
 */
using UnityEngine;
using UnityEngine.UI;

public class InventoryCardElement : MonoBehaviour
{
    [SerializeField] Image imgAvatar;
    [SerializeField] Image imgBorder;
    [SerializeField] Text txtAmount;
    [SerializeField] Slider processSlider;

    public void SetUnchangaleData(Sprite avatar)
    {
        imgAvatar.sprite = avatar;
    }

    public void SetChangaleData(bool isUnlocked, Sprite border, string amount, float process)
    {
        imgBorder.sprite = border;
        txtAmount.text = amount;
        processSlider.value = process;

    }
}
