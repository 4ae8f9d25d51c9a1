/*
 * Floating pointer shown over a selected card. Clicking it asks BattleDeckController to add that
 * card to the deck. On every save event it hides itself and returns to the parent it had at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pointer : MonoBehaviour
{
    private BattleDeckController controller;
    private CanvasGroup canvasGroup;
    private Transform rootParent;
	void Start ()
    {
        controller = FindObjectOfType<BattleDeckController>();
        EventBuildUpManager.instance.delegateSave += OffPointer;
        GetComponent<Button>().onClick.AddListener(OnClick);
        canvasGroup = GetComponent<CanvasGroup>();
        // The starting parent is recorded, because the deck view later reparents the pointer onto
        // chosen cards.
        rootParent = transform.parent;
	}

    private void OnClick()
    {
        controller.AddCardToDeck();
    }
    private void OffPointer()
    {
        canvasGroup.alpha = 0;
        canvasGroup.interactable = false;
        transform.SetParent(rootParent, false);
    }
}
