/*
 * Runs the deck-building screen. It shows a grid of hero cards from the collection and a row of
 * demo slots that mirror a HeroCrew's crew array. Two kinds of pending choice are tracked: a
 * collection card picked first (currentIDChoosing) and an occupied demo slot picked first
 * (currentDemoIndex with currentDemoHero). Every add, remove or swap writes into crew, refreshes
 * the demo slots and calls EventBuildUpManager.OnSave. SpawnDemoCharacter must run before anything
 * that reads listCharacterDemo, and SpawnSlot before the collection methods. OnDisable destroys
 * the cards and slots, so SpawnSlot must run again after the view is re-enabled.
 */
using DG.Tweening;
using Sirenix.OdinInspector;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class BattleDeckView : MonoBehaviour
{
    /// <summary>
    /// Slot that contain battle deck Character
    /// </summary>
    public RectTransform battleDeckSlot;

    public RectTransform cardCollectionSlot;

    public RectTransform slotCard;

    /// <summary>
    /// character in battle deck view
    /// </summary>
    public BattleDeckCharacterDemo characterDemoItem;

    public UICardElement cardElement;

    /// <summary>
    /// Holds one slot per hero in the list given to SpawnSlot; SpawnElementCard puts card i into
    /// slot i, so both lists share the same indexes.
    /// </summary>
    List<RectTransform> listSlotsCollector = new List<RectTransform>();

    List<UICardElement> listElement = new List<UICardElement>();

    /// <summary>
    /// Stays null until SpawnDemoCharacter runs. Entry i shows crew[i], so the array length is the
    /// deck size.
    /// </summary>
    BattleDeckCharacterDemo[] listCharacterDemo;

    /// <summary>
    ///  ID of hero current choosing
    /// </summary>
    private int currentIDChoosing = -1;

    /// <summary>
    /// use to set it on 
    /// </summary>
    [SerializeField] private GameObject[] SwapDeckBtns;

    /// <summary>
    /// Use to setup buttons clicked event
    /// </summary>
    [SerializeField] private Button[] SwapDeckButtons;
    #region Card Pointer

    [Header("Card Pointer"), Indent]
    [SerializeField] private CanvasGroup pointerCanvasGroup;
    [Indent]
    [SerializeField] private Text pointerName;
    [Indent]
    [SerializeField] private Text pointerManaCost;
    [Indent]
    [SerializeField] private Text pointerLevel;
    [Indent]
    [SerializeField] private Image pointerRace;
    [ Indent]
    [SerializeField] private Image outterGlowRarity;
    [Indent]
    [SerializeField] private RectTransform pointerTransform;
    [SerializeField] private Transform cardPoniterParent;
    #endregion
    /// <summary>
    /// A value of -1 means no demo slot is picked. It is set together with currentDemoHero in
    /// OnClickedDemoCharacter and cleared by OffDemoPointer.
    /// </summary>
    private int currentDemoIndex = -1;
    private int currentDemoHero = -1;

    /// <summary>
    /// This marker is moved along x to show the picked demo slot.
    /// </summary>
    [SerializeField] private Transform pointerDemo;

    /// <summary>
    /// When this object awake
    /// </summary>
    private void Awake()
    {
        Init();
    }

    /// <summary>
    /// Init this object
    /// </summary>
    public void Init()
    {
        for (int i = 0;i< SwapDeckButtons.Length; i++)
        {
            // Each lambda captures its own copy of the index. If the loop variable were captured
            // directly, every button would see its final value, SwapDeckButtons.Length.
            int temp = i;
            SwapDeckButtons[i].onClick.AddListener(() => { OnDeckChange(temp); });
        }
        // The card pointer starts invisible and unclickable until SelectCard shows it.
        pointerCanvasGroup.interactable = false;
        pointerCanvasGroup.alpha = 0;
    }

    public void SpawnSlot(List<HeroesInventory> listHeroes)
    {
        int count = listHeroes.Count;
        for (int i = 0;i<count; i++)
        {
            RectTransform slot = Instantiate(slotCard);
            slot.SetParent(cardCollectionSlot, false);
            listSlotsCollector.Add(slot);
        }
        // This call must come after the loop, because SpawnElementCard indexes listSlotsCollector
        // with the same i.
        SpawnElementCard(listHeroes);
    }

    public void SpawnElementCard(List<HeroesInventory> listHeroes)
    {
        for (int i = 0; i < listHeroes.Count; i++)
        {
            UICardElement element = cardElement.Spawn();
            // Records the card's position in the collection list.
            element.index = i;
            element.Init(listHeroes[i].id);
            listElement.Add(element);
            element.transform.SetParent(listSlotsCollector[i],false);
        }
    }

    /// <summary>
    /// This method setup pointer point to nothing !
    /// </summary>
    public void UnPointPointer()
    {
        // Moves the pointer back under its own parent, so it is no longer a child of a collection
        // card.
        pointerTransform.SetParent(cardPoniterParent, false);
        pointerCanvasGroup.alpha = 0;
        pointerCanvasGroup.interactable = false;
    }

    /// <summary>
    /// When current view is disable
    /// </summary>
    private void OnDisable()
    {
        // The pointer is moved off the cards first. SelectCard parents it to a card, and it would
        // otherwise be destroyed together with that card below.
        UnPointPointer();
        int count = listElement.Count;
        for(int i = 0;i<count;i++)
        {
            Destroy(listElement[i].gameObject);
        }
        listElement.Clear();
        count = listSlotsCollector.Count;
        for (int i = 0; i < count; i++)
        {
            Destroy(listSlotsCollector[i].gameObject);
        }
        listSlotsCollector.Clear();
    }

    /// <summary>
    /// This method change deck 
    /// </summary>
    /// <param name="inputGroup"></param>
    public void ReloadDeckInCollector(HeroCrew inputGroup)
    {
        // Every card is first reset to -1 and then matched against each crew entry. If a hero
        // appears twice, the last match wins. Example: with crew [3, NONE, 7], the card with
        // idHero 7 gets 2 and every other card keeps -1.
        for (int i = 0; i < listElement.Count; i++)
        {
            listElement[i].indexOnDeckBattle = -1;
            for (int j = 0; j < inputGroup.crew.Length; j++)
            {
                if (listElement[i].idHero == (int)inputGroup.crew[j])
                {
                    listElement[i].indexOnDeckBattle = j;
                }
            }
        }
    }

    /// <summary>
    /// It will spawn some slot containing demo character
    /// </summary>
    /// <param name="maxCharacterAllowPerDeck"></param>
    public void SpawnDemoCharacter(int maxCharacterAllowPerDeck)
    {
        listCharacterDemo = new BattleDeckCharacterDemo[maxCharacterAllowPerDeck];
        for (int i = 0; i < maxCharacterAllowPerDeck; i++)
        {
            // Each demo slot learns its own index, which is later passed back as the index of the
            // clicked slot.
            BattleDeckCharacterDemo demo = characterDemoItem.Spawn();
            demo.Index = i;
            demo.transform.SetParent(battleDeckSlot, false);
            listCharacterDemo[i] = demo;
        }
    }

    /// <summary>
    ///  is deck currently has full of character ?
    /// </summary>
    public bool IsFullCardDeck
    {
        get
        {
            // The deck is full when every demo slot holds a character. An empty array also returns
            // true.
            int count = listCharacterDemo.Length;
            for (int i = 0; i < count; i++)
            {
                if (!listCharacterDemo[i].IsHasCharacterInside)
                    return false;
            }
            return true;
        }
    }

    /// <summary>
    /// Order matters here. All cards are faded on, then UpdateCollection fades off the heroes in
    /// the crew. The result is that only crew members show "Selected".
    /// </summary>
    public void UpdateDeckFromGlobal(HeroCrew inputGroup)
    {
        UnPointPointer();
        UpdateCardOnDeck(inputGroup);
        ReloadDeckInCollector(inputGroup);
        int count = listElement.Count;
        for (int i = 0; i < count; i++)
        {
            listElement[i].OnFadeOn();
        }
        UpdateCollection(inputGroup);
    }

    /// <summary>
    /// Only the entry at index is active. An index outside the array turns every entry off.
    /// </summary>
    public void UpdateSwapCrewButton(int index)
    {
        for (int i = 0; i < SwapDeckBtns.Length; i++)
        {
            if (i == index)
            {
                SwapDeckBtns[i].SetActive(true);
            }
            else
            {
                SwapDeckBtns[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Puts the chosen hero into the first empty slot. Example: if slots 0 and 2 are filled,
    /// crew[1] receives the hero. Nothing happens when the deck is full.
    /// </summary>
    public void AddSelectedCardToDeck(HeroCrew currentCrew)
    {
        if (IsFullCardDeck)
        {
            return;
        }
        for (int i = 0; i < listCharacterDemo.Length; i++)
        {
            if (!listCharacterDemo[i].IsHasCharacterInside)
            {
                // Marks the chosen collection card with the slot it now fills and shows it as
                // selected.
                for (int j = 0; j < listElement.Count; j++)
                {
                    if (listElement[j].idHero == currentIDChoosing)
                    {
                        listElement[j].indexOnDeckBattle = i;
                        listElement[j].OnFadeOff();
                        break;
                    }
                }
                currentCrew.crew[i] = (IDHeroes)currentIDChoosing;
                UpdateCardOnDeck(currentCrew);
                // Clears the pending choice, so the next card click starts over.
                currentIDChoosing = -1;
                EventBuildUpManager.instance.OnSave();
                break;
            }
        }
    }

    /// <summary>
    /// Same as the overload above, but the target slot is given. The full-deck check counts every
    /// slot, so callers free the target slot first when it is occupied.
    /// </summary>
    public void AddSelectedCardToDeck(int indexOnBattleDeck, HeroCrew currentCrew)
    {
        if (IsFullCardDeck)
        {
            return;
        }
        for (int j = 0; j < listElement.Count; j++)
        {
            if (listElement[j].idHero == currentIDChoosing)
            {
                listElement[j].indexOnDeckBattle = indexOnBattleDeck;
                listElement[j].OnFadeOff();
            }
        }
        currentCrew.crew[indexOnBattleDeck] = (IDHeroes)currentIDChoosing;
        UpdateCardOnDeck(currentCrew);
        currentIDChoosing = -1;

        EventBuildUpManager.instance.OnSave();
    }

    public void RemoveCardFromDeck(int index, HeroCrew currentCrew)
    {
        // The hero id is read before the slot is cleared, so the matching collection card can be
        // faded back on.
        int idHero = (int)currentCrew.crew[index];
        currentCrew.crew[index] = IDHeroes.NONE;
        UpdateCardOnDeck(currentCrew);
        for (int i = 0; i < listElement.Count; i++)
        {
            if (listElement[i].idHero == idHero)
            {
                listElement[i].OnFadeOn();
                // The save happens inside the loop, so it runs only when a collection card with
                // that hero id exists.
                EventBuildUpManager.instance.OnSave();
                break;
            }
        }
    }

    /// <summary>
    /// Resolves a click on a demo slot. With nothing picked, an occupied slot becomes the picked
    /// slot. A second click on the same slot removes its hero, and a click on another slot swaps
    /// the two entries. If a collection card is pending, it replaces the clicked slot.
    /// </summary>
    public void OnClickedDemoCharacter(int idHero, int index, HeroCrew currentCrew)
    {
        if (currentIDChoosing == -1) 
        {
            if(currentDemoIndex == -1)
            { 
                // An empty slot cannot start a swap.
                if (idHero == -1) 
                    return;
                currentDemoHero = idHero;
                currentDemoIndex = index;
                var demoPos = pointerDemo.position;
                // Only x is copied, so the marker keeps its own height and depth.
                demoPos.x = listCharacterDemo[index].transform.position.x;
                pointerDemo.position = demoPos;
            }
            else
            {
                if(index == currentDemoIndex)
                {
                    RemoveCardFromDeck(index, currentCrew);
                }
                else
                {
                    // Swaps the two entries. Example: slot 0 holds hero 4 and was picked, then
                    // slot 2 holding hero 9 is clicked. The result is crew[2]=4 and crew[0]=9.
                    currentCrew.crew[index] = (IDHeroes)currentDemoHero;
                    currentCrew.crew[currentDemoIndex] = (IDHeroes)idHero;
                    UpdateCardOnDeck(currentCrew);
                    // Card indexOnDeckBattle values are rebuilt, because both swapped heroes
                    // changed slots.
                    ReloadDeckInCollector(currentCrew);
                    EventBuildUpManager.instance.OnSave();
                }
                OffDemoPointer();
            }
        }
        else
        {
            // An occupied slot is emptied first, so AddSelectedCardToDeck's full-deck check does
            // not reject the replacement.
            if (idHero != -1)
                RemoveCardFromDeck(index, currentCrew);
            AddSelectedCardToDeck(index, currentCrew);
        }
    }

    public void OffDemoPointer()
    {
        currentDemoHero   = -1;
        currentDemoIndex  = -1;
        var demoPos = pointerDemo.position;
        // Hides the marker by moving it far along x instead of deactivating it.
        demoPos.x = -99999;
        pointerDemo.position = demoPos;
    }

    private void OnDeckChange(int index)
    {
        UpdateSwapCrewButton(index);
        EventBuildUpManager.instance.OnDeckChange(index);
    }

    /// <summary>
    /// This has two modes. If no demo slot is picked, it shows the pointer on the chosen card with
    /// that hero's shop data. If a slot is picked, that slot's hero is replaced by this card.
    /// </summary>
    public void SelectCard(int idHero, Transform transformChoosenCard, int level, HeroCrew currentCrew,Sprite outterGlow)
    {
        // The hero id is turned into an index in the shop hero list through
        // DataConfig.HASH_ID_HEORES.
        int index = DataConfig.HASH_ID_HEORES[idHero];
        currentIDChoosing = idHero;
        if (currentDemoHero == -1)
        {
            pointerTransform.SetParent(transformChoosenCard, false);
            var shopCharacterData = DataController.Instance.shopdataController.listDataHeroes[index];
            pointerManaCost.text = "Mana : " + shopCharacterData.manaCost;
            pointerLevel.text = level.ToString();
            pointerName.text = shopCharacterData.nameItem;
            pointerRace.sprite = getRaceSprite(shopCharacterData.raceHero);
            outterGlowRarity.sprite = outterGlow;
            pointerCanvasGroup.alpha = 1;
            pointerCanvasGroup.interactable = true;
            return;
        }
        // currentDemoHero is only set for an occupied slot, so this removal always has a hero to
        // return to the collection before the new one is added.
        RemoveCardFromDeck(currentDemoIndex, currentCrew);
        AddSelectedCardToDeck(currentDemoIndex, currentCrew);
        currentIDChoosing = -1;
        OffDemoPointer();        
    }

    Sprite getRaceSprite(int raceIndex)
    {
        return DataController.Instance.dataResource.listIconRace[raceIndex];
    }

    /// <summary>
    /// crew must have at least as many entries as there are demo slots.
    /// </summary>
    private void UpdateCardOnDeck(HeroCrew inputGroup)
    {
        for (int i = 0; i < listCharacterDemo.Length; i++)
        {
            IDHeroes heroId = inputGroup.crew[i];
            listCharacterDemo[i].Init(heroId);
        }
    }
    /// <summary>
    /// Fades off the collection card of each crew member. NONE entries match a card only if one has
    /// that numeric id.
    /// </summary>
    private void UpdateCollection(HeroCrew inputGroup)
    {
        for (int i = 0; i < listCharacterDemo.Length; i++)
        {
            IDHeroes heroId = inputGroup.crew[i];
            OffCardInCollector((int)heroId);
        }
    }
    /// <summary>
    /// Only the first card with that hero id is faded off.
    /// </summary>
    private void OffCardInCollector(int hero)
    {
        for (int i = 0; i < listElement.Count; i++)
        {
            if (listElement[i].idHero == hero)
            {
                listElement[i].OnFadeOff();
                break;
            }
        }
    }
}
