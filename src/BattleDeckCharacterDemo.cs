/*
 * Shows one character preview in the battle-deck screen. The preview's Spine graphic gets its own
 * Canvas so it can be sorted on the UI layer. Clicks go to the scene's BattleDeckController with
 * the hero id and the slot Index.
 */
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class BattleDeckCharacterDemo : CharacterDemoItem
{
    BattleDeckController controller;
    Canvas canvas;
    public const int defaultOrder = 2;

    public int Index { get; set; }

    private void Awake()
    {
        currentID = IDHeroes.NONE;
        controller = FindObjectOfType<BattleDeckController>();
        GetComponent<Button>().onClick.AddListener(OnClick);
        // The added Canvas lets SetOrder give the Spine graphic a sorting order of its own, apart
        // from the surrounding UI.
        canvas = graphicSpine.gameObject.AddComponent<Canvas>();
    }

    protected override void SetOrder()
    {
        base.SetOrder();
        if (!canvas.overrideSorting)
        {
            canvas.overrideSorting = true;
            canvas.sortingLayerName = "UI";
        }
        // Example: an orderInScene of 3 gives a sortingOrder of 5.
        canvas.sortingOrder = defaultOrder + dataAnim.orderInScene;
    }

    private void OnClick()
    {
        if (controller == null)
        {
            return;
        }
        controller.ClickedOnDemoCharacter((int)currentID, Index);
    }
	
    public bool IsHasCharacterInside
    {
        get
        {
            return graphicSpine.gameObject.activeSelf;
        }
    }
}
