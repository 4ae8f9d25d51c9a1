/*
 * Drives the battle-deck screen. It reads the player's current hero crew from DataController's
 * user data and has BattleDeckView draw the hero slots, six demo characters and the deck. Card and
 * preview clicks are forwarded to the view together with that crew. Deck switches come through
 * EventBuildUpManager, which holds ChangeDeck as its deck-change callback and OnSave among its
 * save callbacks.
 */
using System;
using UnityEngine;

public enum SortType
{
    ACS = 0,
    DES = 1,
    RANDOM = 2
}

public class BattleDeckController : MonoBehaviour
{

    BattleDeckView battleView;
    SortType typeSort;
    int typeSortCounter;
    HeroCrew currentHeroCrew;
    bool isInited = false;
    void Start()
    {
        Init();
    }
    private void Init()
    {
        // The crew must be loaded before UpdateDeckFromGlobal below draws it.
        GetCurrentDeck();
        // Counts the SortType names, so this is 3.
        typeSortCounter = Enum.GetNames(typeof(SortType)).Length;
        battleView = GetComponent<BattleDeckView>();
        ProfileUserController userData = DataController.Instance.userController;
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);
        battleView.SpawnDemoCharacter(6);
        // This is assigned with =, so it replaces any earlier deck-change handler, while the save
        // handler below is added with +=.
        EventBuildUpManager.instance.delegateChangeDeck = ChangeDeck;
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
        battleView.UpdateSwapCrewButton(userData.CurrentGroup);
        EventBuildUpManager.instance.delegateSave += OnSave;
        isInited = true;
    }

    private void OnEnable()
    {
        // On the first activation Unity calls OnEnable before Start, while battleView is still
        // null. Later activations rebuild the slots from the current hero list.
        if (!isInited)
        {
            return;
        }
        battleView.SpawnSlot(DataController.Instance.userController.listHeroes);
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }

    public void RemoveCard(int indexOnBD)
    {
        battleView.RemoveCardFromDeck(indexOnBD,currentHeroCrew);
        battleView.OffDemoPointer();
    }

    public void AddCardToDeck()
    {
        battleView.AddSelectedCardToDeck(currentHeroCrew);
    }

    public void OnSelectCard(Transform transformCard, int idHero)
    {
        var heroesInventory = DataController.Instance.userController.GetHeroInventory(idHero);
        int levelCard = heroesInventory.level;
        int rarity = heroesInventory.levelRarity;
        battleView.SelectCard(idHero, transformCard, levelCard, currentHeroCrew, DataController.Instance.dataResource.listOldOutterRarity[rarity - 1]); //Because slot is from 1 ->.. 
	}


    public void ClickedOnDemoCharacter(int idHero, int index)
    {
        battleView.OnClickedDemoCharacter(idHero, index, currentHeroCrew);
    }
    void GetCurrentDeck()
    {
        currentHeroCrew = DataController.Instance.userController.GetCurrentHeroDeck(); 
    }

    public void ChangeDeck(int i)
    {
        DataController.Instance.userController.CurrentGroup = i;
        GetCurrentDeck();
        battleView.UpdateDeckFromGlobal(currentHeroCrew);
    }

    void OnSave()
    {
        DataController.Instance.userController.SaveDataGroupCard();
    }
}
