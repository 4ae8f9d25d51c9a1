/*
 * Shows a chest sprite as a button. SetData stores the chest and its sprite, and a click passes
 * the chest's countdown hours and type to EventMainMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChestElement : MonoBehaviour
{
    [SerializeField]
    private Image imgChest;

    private ChestData data;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClickThis);
    }

    public void SetData(ChestData data, Sprite avatar)
    {
        this.data = data;
        imgChest.sprite = avatar;
    }

    private void OnClickThis()
    {
        // Uses the data stored by SetData, so SetData must have been called before the first
        // click.
        EventMainMenuManager.instance.OnOpenChest(data.hoursCountDown, data.chestType);
    }
}
