/*
 * Shows one node of an item tree as a button. SetData stores the item id, sets the sprites and
 * shows the exchange marker only for items that are not in focus. A click reports the item id and
 * the node index to EventBuildUpManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ItemTreeElement : MonoBehaviour
{
    private Image border;
    [SerializeField] private Image avatar;
    [SerializeField] private GameObject exchangeObj;
    private int itemId;
    public int index { get; set; }
    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClicked);
        // The border is the Image on this same object. It is fetched in Awake, so SetData works
        // only after Awake has run.
        border = GetComponent<Image>();
    }

    public void SetData( int itemId, Sprite avatar, Sprite border,bool isFocusItem)
    {
        this.itemId = itemId;
        this.border.sprite = border;
        this.avatar.sprite = avatar;
        // The exchange marker is hidden on the focused item and shown on every other one.
        exchangeObj.SetActive(!isFocusItem);
        this.gameObject.SetActive(true);
    }

    private void OnClicked()
    {
        EventBuildUpManager.instance.OnCickItemTree(itemId, index);
    }
}
