/*
 * Builds the deck-editing prefabs at registration: a card slot, a selectable card with white and
 * grey tints, a deck hero carrying a Spine graphic, and the zone that holds a BattleDeckView, a
 * BattleDeckController and a BackObj. The slot, card and hero are built first because the view's
 * fields are pointed at them further down. The zone gets one switch button per deck, each with a
 * child highlight node, and the two are stored in parallel arrays indexed by deck. A pointer sits
 * under its own holder node and carries the name, mana, level, race and glow parts that are handed
 * to the view.
 */
using Spine.Unity;
using UnityEngine;
using UnityEngine.UI;

// The battle deck zone of "02 BuildUp" with the card slot, card and deck hero prefabs it spawns.
public static class BattleDeckZone
{
    public const string PATH = "Prefabs/BuildUp/BattleDeck";
    /// <summary>
    /// Deck count: both arrays below and the button labels Deck 1 to Deck 3 follow it, so changing
    /// it changes how many switch buttons and highlights the view receives.
    /// </summary>
    const int AMOUNT_DECK = 3;

    public static void Register()
    {
        GameObject slot = Build.Prefab("Prefabs/BuildUp/CardSlot");

        GameObject card = Build.Prefab("Prefabs/BuildUp/UICard", typeof(Image), typeof(Button));
        Build.Text("Selected", card.transform);
        UICardElement cardElement = card.AddComponent<UICardElement>();
        Build.Set(cardElement, "onColor", Color.white);
        // The off tint is half grey at full alpha, so a card that is off is darkened but stays
        // opaque.
        Build.Set(cardElement, "offColor", new Color(0.5f, 0.5f, 0.5f, 1f));

        GameObject hero = Build.Prefab("Prefabs/BuildUp/DeckHero", typeof(Image), typeof(Button));
        BattleDeckCharacterDemo demo = hero.AddComponent<BattleDeckCharacterDemo>();
        demo.graphicSpine = Build.Add<SkeletonGraphic>("Spine", hero.transform);

        GameObject zone = Build.Prefab(PATH, typeof(BackObj));
        Build.Set(zone.GetComponent<BackObj>(), "btnBack", Build.Button("BackBtn", zone.transform));
        BattleDeckView view = zone.AddComponent<BattleDeckView>();
        zone.AddComponent<BattleDeckController>();
        GameObject[] highlights = new GameObject[AMOUNT_DECK];
        Button[] swapButtons = new Button[AMOUNT_DECK];
        // Names and labels are one-based while the array slots stay zero-based: i = 0 gives a
        // Deck1 button labelled Deck 1 in slot 0, so slot i of both arrays belongs to the same
        // button.
        for (int i = 0; i < AMOUNT_DECK; i++)
        {
            swapButtons[i] = Build.Button("Deck" + (i + 1), zone.transform);
            Build.Text("Name", swapButtons[i].transform, "Deck " + (i + 1));
            highlights[i] = Build.Node("On", swapButtons[i].transform);
        }
        Build.Set(view, "SwapDeckButtons", swapButtons);
        Build.Set(view, "SwapDeckBtns", highlights);
        view.battleDeckSlot = Build.Node("Deck", zone.transform).GetComponent<RectTransform>();
        view.cardCollectionSlot = Build.Node("Collection", zone.transform).GetComponent<RectTransform>();
        view.slotCard = slot.GetComponent<RectTransform>();
        view.cardElement = cardElement;
        view.characterDemoItem = demo;
        Build.Set(view, "pointerDemo", Build.Node("PointerDemo", zone.transform).transform);

        Transform pointerParent = Build.Node("PointerHolder", zone.transform).transform;
        GameObject pointer = Build.Node("Pointer", pointerParent, typeof(CanvasGroup), typeof(Image), typeof(Button), typeof(Pointer));
        Build.Set(view, "cardPoniterParent", pointerParent);
        Build.Set(view, "pointerTransform", pointer.GetComponent<RectTransform>());
        Build.Set(view, "pointerCanvasGroup", pointer.GetComponent<CanvasGroup>());
        Build.Set(view, "pointerName", Build.Text("Name", pointer.transform));
        Build.Set(view, "pointerManaCost", Build.Text("Mana", pointer.transform));
        Build.Set(view, "pointerLevel", Build.Text("Level", pointer.transform));
        Build.Set(view, "pointerRace", Build.Add<Image>("Race", pointer.transform));
        Build.Set(view, "outterGlowRarity", Build.Add<Image>("Glow", pointer.transform));
    }
}
