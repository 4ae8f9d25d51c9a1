/*
 * Runs the hero upgrade screen. Start wires handlers onto EventBuildUpManager, builds one card per
 * hero in the shared hero list, fills every card from saved profile data and raises a page move to
 * the first unlocked hero. A page change records currentHeroID and arms a 0.2 second timer; Update
 * counts it down and then calls ReloadStatus once, which rebuilds the hero's stats from base
 * values plus bonuses and pushes them to UpgradeView. Most handlers that change profile data set
 * isShowBonus before calling ReloadStatus, so that reload also shows how far the bonus moved.
 * oldBonus and deltaBonus carry bonus values from one reload to the next.
 */
using BasicTools.ButtonInspector;
using DG.Tweening;
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
#pragma warning disable 0168
#pragma warning disable 0219
public class UpgradeController : MonoBehaviour {
    /// <summary>
    /// These views, and skillUpgradeView below, are fetched from this same GameObject in Init, so
    /// they stay null until Start has run.
    /// </summary>
    private UpgradeView upgradeView;
    private SkillPopUp skillView;
    private PowerUpView powerUpView;
    /// <summary>
    /// The list all character.
    /// </summary>
    private List<ShopDataCharacter> allCharacter;
    /// <summary>
    /// The user data.
    /// </summary>
    private ProfileUserController userData;
    /// <summary>
    /// The current character.
    /// </summary>
    private int currentHeroID;
    /// <summary>
    /// The current item index.
    /// </summary>
    private Int2 currentItemIndex;
    /// <summary>
    /// The index of the current item.
    /// </summary>
    private int currentItemID;
    /// <summary>
    /// The counter to change page.
    /// </summary>
    private float counterToChangePage;
    /// <summary>
    /// Is is changed page or not.
    /// </summary>
    private bool isChangedPage;
    private SkillUpgradeView skillUpgradeView;
    #region [STATUS]
    /// <summary>
    /// The base character data.
    /// </summary>
    AttributeCharacterShow baseCharacterData = new AttributeCharacterShow();
    /// <summary>
    /// The old bonus.
    /// </summary>
    AttributeCharacterShow oldBonus = new AttributeCharacterShow();
    /// <summary>
    /// The delta bonus.
    /// </summary>
    AttributeCharacterShow deltaBonus = new AttributeCharacterShow();
    /// <summary>
    /// Is is show bonus or not
    /// </summary>
    bool isShowBonus;
    #endregion
    #region [init]
    /// <summary>
    /// Start this instance.
    /// </summary>
    private void Start()
    {
        Init();
    }
    /// <summary>
    /// Init this instance.
    /// </summary>
    void Init()
    {
        upgradeView = this.GetComponent<UpgradeView>();
        powerUpView = this.GetComponent<PowerUpView>();
        skillUpgradeView = this.GetComponent<SkillUpgradeView>();
        skillView = this.GetComponent<SkillPopUp>();
        // Handlers assigned with = replace whatever the delegate already held, while those added
        // with += join any other subscribers.
        EventBuildUpManager.instance.delegateClickEquipBtn = EquipItem;
        EventBuildUpManager.instance.delegateUpgradePower = OnClickLevelUp;
        EventBuildUpManager.instance.delegateChangePage += OnPageChange;
        EventBuildUpManager.instance.delegateClickUpgradeAndFindButton = OnClickElvoveAndFindButton;
        EventBuildUpManager.instance.delegateClickPowerUp = OnClickPowerUpBtnOnUpgradeView;
        EventBuildUpManager.instance.delegateApply += ApplyItem;
        EventBuildUpManager.instance.delegateClickFusionElementItem += OnClickFusionElementBtn;
        EventBuildUpManager.instance.delegateClickItemTree += OnClickItemTree;
        EventBuildUpManager.instance.delegateClickedSkillUpgrade += OnClickSkillUpgrade;
        EventBuildUpManager.instance.delegateClickSkillUpgradeElement += OnClickSkillUpgradeElement;
        EventBuildUpManager.instance.delegateFusionItem += DoFusion;
        List<Sprite> role = DataController.Instance.dataResource.listIconHeroes;
        allCharacter = DataController.Instance.shopdataController.listDataHeroes;
        userData = DataController.Instance.userController;
        int i = 0;
        int heroID = 0;
        // Card i is built for allCharacter[i], and LoadDataAllCard later addresses
        // listCardElement[i] with that same index, so the two lists are expected to line up.
        for (i = 0; i < allCharacter.Count; i++)
        {
            heroID = allCharacter[i].id;
            upgradeView.AddCardToScroll(i, heroID);
        }
        // Runs only after every card has been added, since it writes into the cards by index.
        LoadDataAllCard();
        // Picks the first unlocked hero in list order. If no hero is unlocked, no page move is
        // raised; Update then finds the counter still at 0 and reloads with currentHeroID at its
        // default of 0.
        for (i = 0; i < allCharacter.Count; i++)
        {
            if (!userData.IsThisHeroUnlocked(allCharacter[i].id))
                continue;
            EventBuildUpManager.instance.OnPageMove(i);
            break;
        }
        if (GameMannager.IsHasNewHero)
            GameMannager.IsHasNewHero = false;

	}

	/// <summary>
	/// Refreshes every card's level text, fill bar, glow sprites and locked look from the current
	/// profile.
	/// </summary>
	private void LoadDataAllCard()
    {
		int id = 0;
		HeroesInventory savedData;
		bool isUnlocked;
		int rarity;
		for (int i = 0; i < allCharacter.Count; i++)
		{
			id = allCharacter[i].id;
			savedData = userData.GetHeroInventory(id);
			isUnlocked = userData.IsThisHeroUnlocked(id);
			rarity = 0;


			ShopDataCharacter charData = allCharacter[i];
            UpdateBaseCharacter(charData);

			// An unlocked hero uses its saved rarity. A locked one uses the card's start rarity,
			// read from listDataCards by list position i, so that list must share the hero list's
			// order.
			if (isUnlocked)
			{
				rarity = savedData.levelRarity;
			}
			else
			{
				rarity = (int)DataController.Instance.shopdataController.listDataCards[i].theStartRarity;
			}
				
			// For a locked hero the card shows "Locked" and ignores the level it is given.
			upgradeView.listCardElement[i].SetChangableData(isUnlocked, savedData.level, rarity);
		}
	}

    /// <summary>
    /// Raises the page change event.
    /// </summary>
    /// <param name="pageNo">Page no.</param>
    private void OnPageChange(int pageNo)
    {
        // Each page change restarts the wait, so while scrolling quickly past several cards the
        // stats reload only once, 0.2 seconds after the last change.
        counterToChangePage = 0.2f;
        isChangedPage = false;
        currentHeroID = upgradeView.listCardElement[pageNo].heroID;
        // HASH_ID_HEORES maps a hero id to its position in listDataHeroes, the same list that
        // allCharacter refers to.
        int heroIndex = DataConfig.HASH_ID_HEORES[currentHeroID];
        upgradeView.SetCharacterAnim(DataController.Instance.shopdataController.listDataHeroes[heroIndex]);
        bool isUnlock = userData.IsThisHeroUnlocked(currentHeroID);
        // The unlock tint changes at once, while the stat panel waits for the timer in Update.
        upgradeView.SetColorUnlockerHero(isUnlock);
    }

    /// <summary>
    /// Reloads the status.
    /// </summary>
    private void ReloadStatus()
    {
        // Shared by page changes and every button handler, and always works on currentHeroID.
        int heroIndex = DataConfig.HASH_ID_HEORES[currentHeroID];
        HeroesInventory savedData = userData.GetHeroInventory(currentHeroID);
        int level = savedData.level;
        int levelRarity = savedData.levelRarity;
        int star = savedData.star;
        ShopDataCharacter charData = allCharacter[heroIndex];
        AttributeCharacterShow bonusCharacterData = new AttributeCharacterShow(); 
        
        // baseCharacterData must be reset to raw values first, because CreateFinalDataCharacter
        // adds into it in place; without this reset, bonuses would pile up on every reload.
        UpdateBaseCharacter(charData);

		//UPDATE BONUS
		
		
        if (userData.IsThisHeroUnlocked(currentHeroID))
        {
            bonusCharacterData = GetUnlockedCharacterDataChangable(currentHeroID, level, levelRarity, star, userData.GetListLevelSkill(currentHeroID), userData.GetHeroCurrentCombo(currentHeroID));
        }
        else
        {

            // A locked hero gets only the bonus for its start rarity, with no item, level or skill
            // bonus.
            bonusCharacterData = GetlockedCharacterDataChangable(currentHeroID,(int)DataController.Instance.shopdataController.listDataCards[heroIndex].theStartRarity);

		}

        // From here on, baseCharacterData holds the final totals that are shown.
        CreateFinalDataCharacter(baseCharacterData, bonusCharacterData);

        upgradeView.SetCharacterDetail(charData, levelRarity, level, star,baseCharacterData);
        // The difference is taken against the bonus from the previous reload. For example, an hp
        // bonus of 50 that becomes 80 after a level up gives a delta hp of 30. Because every page
        // change also reloads, oldBonus normally already belongs to the current hero when an
        // action runs.
        deltaBonus = AttributeCharacterShow.MinusAttribute(bonusCharacterData, oldBonus);
        oldBonus = bonusCharacterData;

		//SKILL
		upgradeView.SetHeroSkillState(savedData.level,savedData.star,savedData.levelSkill,charData.listBonousActiveSkills);
        // Item slots are only refreshed for an unlocked hero.
        if (userData.IsThisHeroUnlocked(currentHeroID))
            upgradeView.SetHeroItemState(savedData);

        // The flag is cleared once used, so only the reload right after an action shows the bonus
        // popup.
        if (isShowBonus)
        {
            upgradeView.ShowBonusUpgrade(deltaBonus);
            isShowBonus = false;
        }
    }

    /// <summary>
    /// The parameter names shadow the fields, and the totals are written into the first argument.
    /// hp, speed, ranges and damages are added, while both countdowns and the mana cost are reduced
    /// by their bonus; for example, a mana cost of 10 with a bonus of 2 becomes 8.
    /// </summary>
    private void CreateFinalDataCharacter(AttributeCharacterShow baseCharacterData, AttributeCharacterShow bonusCharacterData)
    {
        baseCharacterData.hp += bonusCharacterData.hp;
        baseCharacterData.speed += bonusCharacterData.speed;
        baseCharacterData.countDownSpawn -= bonusCharacterData.countDownSpawn;
        baseCharacterData.countDownUtil -= bonusCharacterData.countDownUtil;
        baseCharacterData.manaCost -= bonusCharacterData.manaCost;
        baseCharacterData.s1Ranger += bonusCharacterData.s1Ranger;
        baseCharacterData.s2ranger += bonusCharacterData.s2ranger;
        baseCharacterData.s3Ranger += bonusCharacterData.s3Ranger;
        baseCharacterData.s1Dame += bonusCharacterData.s1Dame;
        baseCharacterData.s2Dame += bonusCharacterData.s2Dame;
        baseCharacterData.s3dame += bonusCharacterData.s3dame;
    }

    /// <summary>
    /// Adds four bonus sources: items (by star and current combo), level, rarity and active skills,
    /// then rounds the sum. Rarity is looked up at levelRarity - 1, so a levelRarity of 3 reads
    /// entry 2.
    /// </summary>
    private AttributeCharacterShow GetUnlockedCharacterDataChangable(int idHero, int level, int levelRarity,int star, int[] levelSkill, ComboSkillState comboSkill)
    {
        AttributeCharacterShow bonus = new AttributeCharacterShow();
        AttributeCharacterShow temp = DataController.Instance.GetBonusItems(idHero, star, userData.GetHeroCurrentCombo(idHero));
        bonus.AddAttribute(temp);

        temp = DataController.Instance.GetBonusLevel(idHero, level);
        bonus.AddAttribute(temp);

        temp = DataController.Instance.GetBonusRarity(idHero, levelRarity - 1);
        bonus.AddAttribute(temp);

        temp = DataController.Instance.GetBonusActiveSkills(idHero, star, userData.GetListLevelSkill(idHero),true);
        bonus.AddAttribute(temp);
        bonus.RoundAll();
        return bonus;
	}

    private AttributeCharacterShow GetlockedCharacterDataChangable(int id,int levelRarity)
	{
		AttributeCharacterShow data = new AttributeCharacterShow();
		// Uses the same levelRarity - 1 lookup as the unlocked path.
		AttributeCharacterShow temp = DataController.Instance.GetBonusRarity(id, levelRarity -1);
		data.AddAttribute(temp);

		data.RoundAll();

		return data;
	}

    /// <summary>
    /// Dos the fusion.
    /// </summary>
    /// <param name="dataItem">Data item.</param>
    private void DoFusion(ShopDataItem dataItem)
    {
        // When coins run short, only the exchange prompt is shown and nothing else changes.
        if (!userData.IsEnoughCoin(dataItem.getFusionCost))
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        // Each listed component is reduced by its needed quantity before the fused item is added.
        foreach (ComponentItem componentItem in dataItem.listComponents)
        {
            userData.AddQuantityItem((int)componentItem.itemNeed, -componentItem.quantity);
        }
        userData.AddCoin(-dataItem.getFusionCost);
        userData.AddQuantityItem(dataItem.id, 1);
        // This reload leaves isShowBonus alone, so fusing alone shows no bonus popup.
        skillView.DoFusionTree();
        ReloadStatus();
    }

    /// <summary>
    /// Updates the base character.
    /// </summary>
    /// <param name="charData">Char data.</param>
    private void UpdateBaseCharacter(ShopDataCharacter charData)
    {
        // Overwrites every stat field, so no value from the previous hero survives.
        baseCharacterData.hp = charData.health;
        baseCharacterData.speed = charData.moveSpeed;
        baseCharacterData.manaCost = charData.manaCost;
        baseCharacterData.countDownSpawn = charData.timeCountDownSpawn;
        baseCharacterData.countDownUtil = charData.timeCountDownSkillSpecial;
        baseCharacterData.s1Ranger = charData.rangeDetectAttackShort;
        baseCharacterData.s2ranger = charData.rangeDetectAttackLong;
        baseCharacterData.s3Ranger = charData.rangeDetectAttackSpecial;
        baseCharacterData.s1Dame = charData.damageAttackShort;
        baseCharacterData.s2Dame = charData.damageAttackLong;
        baseCharacterData.s3dame = charData.damageAttackSpecial;
    }
    #endregion
    /// <summary>
    /// Update this instance.
    /// </summary>
    void Update()
    {
        // After one reload this stays idle until OnPageChange clears the flag again. At 60 frames
        // per second the 0.2 second wait lasts about 12 frames.
        if (isChangedPage)
            return;
        if(counterToChangePage>0)
        {
            counterToChangePage -= Time.deltaTime;
            return;
        }
        isChangedPage = true;
        ReloadStatus();
    }

    #region ELEMENT

    #region HERO_POWER_UP
    /// <summary>
    /// Gets the quantity item.
    /// </summary>
    /// <returns>The quantity item.</returns>
    /// <param name="id">Identifier.</param>
    public int GetQuantityItem(int id)
    {
        return userData.GetQuantityItem(id);
    }
    /// <summary>
    /// Gets the current hero level.
    /// </summary>
    /// <returns>The current hero level.</returns>
    public int GetCurrentHeroLevel()
    {
        return userData.GetHeroInventory(currentHeroID).level;
    }
    /// <summary>
    /// Gets the star current hero.
    /// </summary>
    /// <returns>The star current hero.</returns>
    public int GetStarCurrentHero()
    {
        return userData.GetHeroInventory(currentHeroID).star;
    }
    #endregion
    #region SKILL_AND_ITEMS
    /// <summary>
    /// Opens the skill view.
    /// </summary>
    /// <param name="isAllowEquip">Is allow equip.</param>
    /// <param name="itemID">Item I.</param>
    public void OpenSkillView(bool isAllowEquip, IdItem itemID, Int2 currentIndexItem)
    {
		// The item id and slot index are kept so that EquipItem can use them when the skill view's
		// equip button raises its delegate.
		this.currentItemID = (int)itemID;
        this.currentItemIndex = currentIndexItem;
        // HASH_ID_ITEMS maps an item id to one array index, which is used for both the item data
        // list and the icon list.
        int arrayIndex = DataConfig.HASH_ID_ITEMS[(int)itemID];
        ShopDataItem dataItem = DataController.Instance.shopdataController.listDataItems[arrayIndex];
        Sprite iconSprite = DataController.Instance.dataResource.listIconItem[arrayIndex];
        skillView.OpenView(isAllowEquip,iconSprite, dataItem, DataController.Instance.shopdataController.GetListLevelStore(currentItemID));
    }
    /// <summary>
    /// Equips the item.
    /// </summary>
    private void EquipItem()
    {
        // Uses the item and slot from the last OpenSkillView call.
        userData.EquipItem(currentHeroID, currentItemIndex, currentItemID);
        isShowBonus = true;
        ReloadStatus();
    }
    /// <summary>
    /// Gets the index of the current item.
    /// </summary>
    /// <returns>The current item ID.</returns>
    public int GetCurrentItemID()
    {
        return currentItemID;
    }
    #endregion
    #endregion

    #region BUTTON_ACTIONS
    /// <summary>
    /// Ons the click level up.
    /// </summary>
    /// <param name="toLevel">To level.</param>
    /// <param name="cost">Cost.</param>
    private void OnClickLevelUp(int toLevel, int cost)
    {
		// A cost equal to the coin total is allowed.
		if (userData.coin < cost)
        {
            PopUpManager.instance.ShowComfirm("Opp!!!", "Not enought coin", null);
            return;
        }
        userData.PowerUpCharacter(currentHeroID, toLevel, cost);
        // Raised so that each enabled card for this hero updates its level text.
        EventBuildUpManager.instance.delegateOnHeroLevelChange(currentHeroID, toLevel);

        // The power-up is counted by adding one to the quantity stored under the daily quest id.
        userData.AddQuantityItem((int)DailyQuestTypeId.PowerUpHero, 1);

        isShowBonus = true;

        ReloadStatus();
    }
    /// <summary>
    /// Ons the click power up button on upgrade view.
    /// </summary>
    private void OnClickPowerUpBtnOnUpgradeView()
    {
		int heroAtLevel = userData.GetHeroInventory(currentHeroID).level;
        int userLevel = userData.LevelUser;
        // The hero may level while below the user's level or below 10. For example, a user at
        // level 5 can raise a level 8 hero, but a level 12 hero is refused when the user is also
        // at 12.
        bool isAllow = heroAtLevel<userLevel || heroAtLevel < 10;
        if (!isAllow)
        {
			PopUpManager.instance.ShowComfirm("Opp!!!", "Character's level can't get higher than user", null);
            return;
        }
        powerUpView.OpenPanel(currentHeroID);
    }
	/// <summary>
	/// Ons the click elvove and find button.
	/// </summary>
	private void OnClickElvoveAndFindButton()
    {
		int cardID = DataController.Instance.IdHeroToIdCard(currentHeroID);
        int amount = DataController.Instance.userController.GetQuantityItem(cardID);
        // The requirement depends on state: an unlocked hero needs pieces for its next evolution
        // at its current rarity, while a locked hero needs the card count that unlocks it.
        int pieceRequire = 0;
        if (userData.IsThisHeroUnlocked(currentHeroID))
        {
            pieceRequire = DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(userData.GetHeroInventory(currentHeroID).levelRarity);
            FunctionHelper.ShowDebug("unlocked " + pieceRequire);
        }
        else
        {
            pieceRequire = DataController.Instance.GetNumberCardToGetUnit(currentHeroID);
            FunctionHelper.ShowDebug("not unlocked " + pieceRequire);
        }
        // With too few cards, only the popup about where to find cards is shown.
        if (amount < pieceRequire)
        {
            FunctionHelper.ShowDebug("amount :" + amount);
            FunctionHelper.ShowDebug("piece Require : " + pieceRequire);
			PopUpManager.instance.ShowComfirm("Find", "<color=yellow>Where can i find card ???</color>\n<i> - Go to Shop\n - Go to Summoner and open Chest\n - Go to Campaign</i>", null);
            return;
        }
		if (userData.IsThisHeroUnlocked(currentHeroID))
		{
			userData.EvolveCharacter(currentHeroID, pieceRequire);
			// Lets the matching card re-tween its fill bar against the new rarity's requirement.
			EventBuildUpManager.instance.OnChangeRarity(currentHeroID, userData.GetHeroInventory(currentHeroID).levelRarity);
			isShowBonus = true;
		}
		else
		{
			// The unlock path adds the hero at its start rarity, spends the cards here, and then
			// reloads every card so this card loses its locked look.
			Rarity theStartRarity = DataController.Instance.shopdataController.listDataCards[DataConfig.HASH_ID_HEORES[currentHeroID]].theStartRarity;
			userData.AddNewTroopRarity(theStartRarity, true);

			userData.AddNewHero(new HeroesInventory(currentHeroID, (int)theStartRarity ));
			userData.AddQuantityItem(cardID, -pieceRequire);
            LoadDataAllCard();
            upgradeView.SetColorUnlockerHero(true);
		}
		ReloadStatus();
		// Read after ReloadStatus so that both paths broadcast the glow sprites for the rarity now
		// saved.
		int levelRarity = userData.GetHeroInventory(currentHeroID).levelRarity;
        EventBuildUpManager.instance.OnChangeLevelRarity(currentHeroID, DataController.Instance.GetSpriteCardRarityLevel(levelRarity), DataController.Instance.GetSpriteCardRarityMiniOutterLevel(levelRarity));
	}
	/// <summary>
	/// Applies the item.
	/// </summary>
	private void ApplyItem()
    {
		// Adds a star to the current hero, and the reload shows the resulting bonus change.
		DataController.Instance.userController.AddStar(currentHeroID);
		isShowBonus = true;
		ReloadStatus();
	}

    /// <summary>
    /// Ons the click fusion element button.
    /// </summary>
    /// <param name="itemID">Item I.</param>
    private void OnClickFusionElementBtn(int itemID)
    {
        // Loads the clicked component into the skill view and pushes it as a new focus in the
        // fusion tree.
        ShopDataItem targetItem = DataController.Instance.shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[itemID]];
        skillView.LoadDataItem(targetItem, DataController.Instance.shopdataController.GetListLevelStore(itemID));
        skillView.AddNewFocusItem(itemID, DataController.Instance.GetBoarderItemOrCard(itemID,DataItemType.EQUIPMENT));
    }
    /// <summary>
    /// Ons the click item tree.
    /// </summary>
    /// <param name="itemID">Item ID.</param>
    /// <param name="index">Index.</param>
    private void OnClickItemTree(int itemID,int index)
    {
		ShopDataItem targetItem = DataController.Instance.shopdataController.listDataItems[DataConfig.HASH_ID_ITEMS[itemID]];
        skillView.LoadDataItem(targetItem, DataController.Instance.shopdataController.GetListLevelStore(itemID));
        // Going back to an earlier node drops every tree entry after that index.
        skillView.ClearTreeAfterIndex(index);
    }
    private void OnClickSkillUpgrade()
    {
		HeroesInventory heroesInventory = userData.GetHeroInventory(currentHeroID);
        int charIndex = DataConfig.HASH_ID_HEORES[currentHeroID];
        // The popup is filled from the saved level, star and skill levels, plus the hero's active
        // skill list.
        skillUpgradeView.SetUpData(heroesInventory.level, heroesInventory.star, heroesInventory.levelSkill,DataController.Instance.shopdataController.listDataHeroes[charIndex].listBonousActiveSkills);
        skillUpgradeView.RefreshData();
        upgradeView.OpenSkillUpgradePopUp();
    }

    private void OnClickSkillUpgradeElement(int index,int price)
    {
		// The coin check comes before the skill upgrade, so a short balance only opens the
		// exchange prompt.
		if (!userData.IsEnoughCoin(price))
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        userData.UpgradeSkillLevelHero(currentHeroID, index);
        isShowBonus = true;
        ReloadStatus();
    }

    #endregion
}
