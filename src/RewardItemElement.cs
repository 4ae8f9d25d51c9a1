/*
 * One reward icon: SetData assigns the frame and avatar sprites and shows it, and SetOff hides it.
 */
using UnityEngine;
using UnityEngine.UI;

public class RewardItemElement : MonoBehaviour
{
    [SerializeField] private Image imgBounder;
    [SerializeField] private Image imgAvatar;

    [SerializeField] GameObject objectCanvas;

    [SerializeField] int order;

    Canvas newOrderCanvas;

    void Start()
    {
        // Adds a separate Canvas with override sorting on the UI layer, so this icon draws at its
        // configured order whatever its parent canvas uses.
        newOrderCanvas = objectCanvas.AddComponent<Canvas>();
        newOrderCanvas.overrideSorting = true;
        newOrderCanvas.sortingLayerName = "UI";
        newOrderCanvas.sortingOrder = order;
    }
    public void SetData(Sprite bounder, Sprite avatar)
    {
        imgBounder.sprite = bounder;
        imgAvatar.sprite = avatar;
        gameObject.SetActive(true);
    }

    public void SetOff()
    {
        gameObject.SetActive(false);
    }

}
