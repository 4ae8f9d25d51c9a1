/*
 * Shows one reward icon with its amount, as either a base item image sized to its sprite or a card
 * image.
 */
using UnityEngine;
using UnityEngine.UI;

public class DailyQuestItemRewarder : MonoBehaviour
{
    [SerializeField]
    private Image imgBaseItem;

    [SerializeField]
    private Image avatarCard;

    [SerializeField]
    private Text txtAmount;

    public void SetData(Sprite avatar, int amount, bool isBaseData = true)
    {
        // Exactly one of the two images is active after the call, and the amount text is set in
        // both cases.
        if(isBaseData)
        {
            imgBaseItem.sprite = avatar;
            imgBaseItem.gameObject.SetActive(true);
            avatarCard.gameObject.SetActive(false);
            imgBaseItem.SetNativeSize();
        }
        else
        {
            avatarCard.sprite = avatar;
            avatarCard.gameObject.SetActive(true);
            imgBaseItem.gameObject.SetActive(false);
        }
        txtAmount.text = amount.ToString();
    }
}
