/*
 * Shows one item on the fusion screen as a button with a border, an avatar and an info text.
 * SetData stores the item id, fills the visuals and activates the object. A click passes that id
 * to EventBuildUpManager.OnClickFusionElementItem.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemFusionElement : MonoBehaviour
{
    [SerializeField] private Image border;
    [SerializeField] private Image avatar;
    [SerializeField] private Text informationText;
    private int itemId;
    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
    }

    public void SetData(int itemId, Sprite avatar, Sprite border, string information)
    {
        this.itemId = itemId;
        this.border.sprite = border;
        this.avatar.sprite = avatar;
        this.informationText.text = information;
        // The element is activated here, so callers can keep unused elements inactive until data
        // is set.
        this.gameObject.SetActive(true);
    }

    private void OnClicked()
    {
        EventBuildUpManager.instance.OnClickFusionElementItem(itemId);
    }
}
