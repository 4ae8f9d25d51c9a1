/*
 * Builds and refreshes the hero upgrade screen. Init runs in Awake: it creates three star icons
 * and five skill groups, wires the card scroll, the toggles and buttons, and subscribes to the
 * hub's move-to-page event. Callers then add one card per hero with AddCardToScroll and push hero
 * data through SetCharacterDetail, SetHeroItemState and SetHeroSkillState, which rely on those
 * five groups. Page swipes go to the hub and to every card, while button clicks become hub events
 * instead of being handled here.
 */
using System.Collections.Generic;
using Stores;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;
using Sirenix.OdinInspector;
using TMPro;
using UnityEngine.Events;

public class UpgradeView : MonoBehaviour
{
    [HeaderAttribute("CharacterDetail"), Indent]
    public Image raceCharacter;
    [Indent]
    public Image pieceFillAmount;
    [Indent]
    public Text pieceShow;
    [Indent]
    public Text nameCharacter;
    [Indent]
    public Transform starParent;
    [Indent, SerializeField]
    private GameObject starObject;
    [Indent, SerializeField]
    private Button upgradeNFindBtn;
    [Indent, SerializeField]
    private Text upgradeNFindTxt;
    [Indent, SerializeField]
    private HeroesUpgradeDemo demoCharacter;
    [HeaderAttribute("Card Collector")]
    [Indent]
    public HorizontalScrollSnap scrollRect;
    [Indent, SerializeField]
    private UpgradeCardElement cardElement;
    [Indent, SerializeField]
    private Transform content;
    [Indent, SerializeField]
    private GameObject nextBtn;
    [Indent, SerializeField]
    private GameObject prevBtn;
    [HeaderAttribute("Character Status and Skill")]
    [Indent, SerializeField]
    private Toggle toggleStatus;
    [Indent, SerializeField]
    private Toggle toggleSkill;
    [Indent, SerializeField]
    private TextMeshProUGUI statusText;
    [Indent, SerializeField]
    private RectTransform statusRec;
    [SerializeField]
    private GameObject statusGameobject;
    [Indent, SerializeField]
    private RectTransform skillRec;
    [Indent, SerializeField]
    private ScrollRect scrollerInfor;
    [Indent, SerializeField]
    private Button powerUpBtn;
    [Indent, SerializeField]
    private GameObject skillDotObj;

    [Space(10), HeaderAttribute("Skill"), Indent, SerializeField]
    private SkillGroup skillGroup;
    [Indent, SerializeField]
    private Transform skillGroupParent;
    [Space(10), HeaderAttribute("Skill Upgrade"), Indent, SerializeField]
    private GameObject popUpSkill;
    [Indent, SerializeField]
    private Button powerUpgrade;

    [HideInInspector]
    public List<UpgradeCardElement> listCardElement = new List<UpgradeCardElement>();
    /// <summary>
    /// Skill groups in creation order, so entry i has index i and receives the hero's slot i data.
    /// </summary>
    private List<SkillGroup> listGroup = new List<SkillGroup>();

    private void Awake()
    {
        Init();
    }

    private void Init()
    {
        //star init
        for (int i = 0; i < 3; i++)
        {
            var star = Instantiate(starObject);
            star.transform.SetParent(starParent, false);
        }
        //skill group init
        for (int i = 0; i < 5; i++)
        {
            var group = Instantiate(skillGroup);
            group.index = i;
            group.transform.SetParent(skillGroupParent, false);
            listGroup.Add(group);
            group.init();
        }

        scrollRect.OnSelectionPageChangedEvent.AddListener(PageScrollChange);
        scrollRect.StartingScreen = 0;
        scrollRect.NextButton = nextBtn;
        scrollRect.PrevButton = prevBtn;
        scrollRect.UpdateButton();
        // The status toggle's value drives both the status panel and the power-up button, so the
        // two always share its on/off state.
        toggleStatus.onValueChanged.AddListener(statusGameobject.SetActive);
        toggleStatus.onValueChanged.AddListener(powerUpBtn.gameObject.SetActive);
        powerUpBtn.onClick.AddListener(OnClickPowerUpBtn);

        upgradeNFindBtn.onClick.AddListener(OnClickUpgradeAndFindBtn);
        // The skill toggle shows the skill rect and its dot and, through SetToggle, changes what
        // the info scroller moves.
        toggleSkill.onValueChanged.AddListener(skillRec.gameObject.SetActive);
        toggleSkill.onValueChanged.AddListener(skillDotObj.SetActive);
        toggleSkill.onValueChanged.AddListener(SetToggle);

        powerUpgrade.onClick.AddListener(OnClickSkillUpgrade);

        // Setting isOn after the listeners fires onValueChanged only when the value really
        // changes; a toggle already at that value sends no event, and its panels keep their scene
        // state.
        toggleStatus.isOn = true;
        toggleSkill.isOn = false;

        // Needs the hub instance to exist, so the hub's Awake must run first.
        EventBuildUpManager.instance.delegateMoveToPage += MoveToPage;
    }

    public void ShowBonusUpgrade(AttributeCharacterShow bonus)
    {
        demoCharacter.ShowUpgrade(bonus);
    }

    /// <summary>
    /// The card is parented, registered with the scroll snap and the local list, then given its
    /// role sprite. The hero ID maps to a hash index into the shop hero list, and that hero's role
    /// indexes the role sprite list.
    /// </summary>
    public void AddCardToScroll(int i, int id)
    {
        var element = Instantiate(cardElement);
        element.transform.SetParent(content, false);
        scrollRect.AddChild(element.gameObject);
        listCardElement.Add(element);
        int hashID = DataConfig.HASH_ID_HEORES[id];
        ShopDataCharacter recentDataHero = DataController.Instance.shopdataController.listDataHeroes[hashID];
        int role = recentDataHero.roleHero;
        Sprite roleHeroSpri = DataController.Instance.dataResource.listRoleSprite[role];
        element.SetUnChangableData(i, id, roleHeroSpri);
    }

    public void SetCharacterAnim(ShopDataCharacter dataCharacter)
    {
        demoCharacter.Init((IDHeroes)dataCharacter.id);
    }
    public void SetColorUnlockerHero(bool isUnlocked)
    {
        demoCharacter.SetColorClear(isUnlocked);
    }

    public void SetCharacterDetail(ShopDataCharacter dataCharacter, int levelRarity,
                                   int level, int star, AttributeCharacterShow charDataBonus)
    {
        // levelRarity above 0 picks the evolution board's piece count and enables power-up and
        // skill upgrade; at 0 the pieces needed to get the unit are used instead.
        bool canUpgrade = levelRarity > 0;
        raceCharacter.sprite = DataController.Instance.dataResource.GetRaceHero(dataCharacter.raceHero);
        int pieceHave = DataController.Instance.userController.GetQuantityItem(DataController.Instance.IdHeroToIdCard(dataCharacter.id));
        int pieceRequire = levelRarity > 0 ? DataController.Instance.shopdataController.evolutionBoard.GetRequirePiece(levelRarity) : DataController.Instance.GetNumberCardToGetUnit(dataCharacter.id);
        pieceShow.text = string.Format(StringHelper.PERCENT_STRING, pieceHave, pieceRequire);
        // Float division, e.g. 15 of 20 pieces gives 0.75; Image clamps fillAmount to 0..1, so 25
        // of 20 shows full.
        pieceFillAmount.fillAmount = (float)pieceHave / pieceRequire;

        // Legendary disables the button. Otherwise too few pieces shows Find, and enough pieces
        // shows Get Unit at rarity 0 or Evolve above it; e.g. rarity 2 with 20 of 20 shows Evolve.
        if (levelRarity == (int)Rarity.Legendary)
        {
            upgradeNFindTxt.text = "LEGENDED";
            upgradeNFindBtn.interactable = false;
        }
        else
        {
            upgradeNFindBtn.interactable = true;
            if (pieceHave < pieceRequire)
            {
                upgradeNFindTxt.text = "Find";
            }
            else
            {
                upgradeNFindTxt.text = levelRarity == 0 ? "Get Unit" : "Evolve";
            }
        }
        powerUpBtn.interactable = canUpgrade;
        powerUpgrade.interactable = canUpgrade;

        nameCharacter.text = dataCharacter.nameItem;

        int amountStar = starParent.childCount;
        for (int i = 0; i < amountStar; i++)
        {
            // Star icon i shows when i is below star, e.g. star 2 shows the first two of three.
            bool value = i < star;
            starParent.GetChild(i).gameObject.SetActive(value);
        }
        //change skill belong to char star
        for (int i = 0; i < listGroup.Count; i++)
        {
            // Orbs follow the hero's star, but SetSkillActive compares against the star icon
            // count, so with three icons groups 0 to 2 get true and 3 to 4 get false.
            listGroup[i].SetOrbActive(i < star);
            //change active skill
            listGroup[i].SetSkillActive(i < amountStar);
        }
        // Uses the second range when it is nonzero, else the first; e.g. s2ranger 0 and s1Ranger
        // 3.5 shows 3.5.
        float range = (charDataBonus.s2ranger == 0) ? charDataBonus.s1Ranger : charDataBonus.s2ranger;
        // Argument order must match the placeholders in StringHelper.newStatusHero.
        statusText.text = string.Format(StringHelper.newStatusHero, charDataBonus.manaCost, range, dataCharacter.canAttackTypeCharacter,
            charDataBonus.s1Dame, charDataBonus.countDownSpawn, charDataBonus.s2Dame, charDataBonus.hp, charDataBonus.s3dame, charDataBonus.speed, charDataBonus.countDownUtil);
        for (int i = 0; i < 5; i++)
        {
            listGroup[i].SetItem(dataCharacter.listComboItem[i]);
        }
    }

    public void SetHeroItemState(HeroesInventory heroInventory)
    {
        for (int i = 0; i < 5; i++)
        {
            // Each group gets its own slot state plus the same IndexApply result.
            listGroup[i].SetData(heroInventory.listComboSkillState[i], heroInventory.IndexApply());
        }
    }

    public void SetHeroSkillState(int HeroLvl, int star, int[] skillLevel, ParameterActiveSkill[] dataShop)
    {
        bool unlocked;
        bool toUpgrade;
        // Only the first four groups get skill data, so skillLevel and dataShop need at least four
        // entries; the fifth group keeps whatever it had.
        for (int i = 0; i < 4; i++)
        {
            unlocked = i < star;
            // Shown bonus is the level's rate times the skill parameter, formatted with two
            // decimals.
            float percent = DataController.Instance.GetRateBonusLevelSkill(skillLevel[i]) * dataShop[i].parameter;
            string skillName = string.Format(StringHelper.SKILL_NAME, dataShop[i].idPassive, percent.ToString("F2"));
            // Cost scales linearly with level, e.g. level 3 with a base cost of 100 gives 300.
            int cost = skillLevel[i] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(i);

            string lockText = unlocked ? string.Format(StringHelper.LEVEL_AND_PRICE,
                                                         skillLevel[i], cost) : "Locked";
            listGroup[i].SetDataSkill(skillName, lockText, cost);
            // An unlocked skill stays upgradable while its level is below 10 or below the hero
            // level; e.g. level 12 with hero level 15 is upgradable, with hero level 8 it is not.
            toUpgrade = (skillLevel[i] < 10 || skillLevel[i] < HeroLvl) && unlocked;
            listGroup[i].SetBtnUpgradeActive(toUpgrade);
        }
    }

    private void PageScrollChange(int pageNo)
    {
        // The hub hears the new page before any card is told.
        EventBuildUpManager.instance.OnPageChange(pageNo);
        for (int i = 0; i < listCardElement.Count; i++)
        {
            listCardElement[i].OnPageChanged(pageNo);
        }
    }
    private void MoveToPage(int pageNo)
    {
        // Lets other scripts move the card scroll through the hub's move-to-page event.
        scrollRect.GoToScreen(pageNo);
    }
    private void SetToggle(bool isToggleSkill)
    {
        if (isToggleSkill)
        {
            // Points the info scroller at whichever panel the toggles are showing.
            scrollerInfor.content = skillRec;
        }
        else
        {
            scrollerInfor.content = statusRec;
        }
    }
    private void OnClickPowerUpBtn()
    {
        // Click handlers only raise hub events; subscribers of those events do the work.
        EventBuildUpManager.instance.OnClickPowerUpButton();
    }
    private void OnClickUpgradeAndFindBtn()
    {
        EventBuildUpManager.instance.OnClickUpgradeAndFind();
    }
    private void OnClickSkillUpgrade()
    {
        EventBuildUpManager.instance.OnClickSkillUpgrade();
    }
    public void OpenSkillUpgradePopUp()
    {
        // Nothing in this class deactivates the popup again.
        popUpSkill.SetActive(true);
    }
}
