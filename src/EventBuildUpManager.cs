/*
 * Acts as the event hub for the build-up scene. A single static instance, set in Awake, exposes
 * public multicast delegate fields. Views and controllers subscribe to these fields with +=, and
 * senders call the matching On method, which runs every attached handler in subscription order.
 * Senders and subscribers never reference each other, only the hub. Scripts that read instance in
 * their own Awake, as the deck menu controller and upgrade view do, need this Awake to have run
 * first, or instance is still null there.
 */
using UnityEngine;
//script chua tat ca event cua scene nay
public class EventBuildUpManager : MonoBehaviour {
    /// <summary>
    /// Static reference to the last manager that ran Awake; a second manager in the scene would
    /// replace it.
    /// </summary>
    public static EventBuildUpManager instance;
    /// <summary>
    /// One-int signature shared by the page, deck, zone, move-to-page, tower and fusion-item
    /// events.
    /// </summary>
    public delegate void MethodWithOneIntParameter(int value);
    /// <summary>
    /// Parameterless signature for plain clicks such as power up, equip, save, apply and skill
    /// upgrade.
    /// </summary>
    public delegate void OnClickSimpleButton();
    /// <summary>
    /// Two-int signature; besides level and cost it also carries hero ID with rarity, item ID with
    /// index, and index with price.
    /// </summary>
    public delegate void UpgradePower(int levelUpgrade, int cost);
    public delegate void FusionItem(ShopDataItem data);
    /// <summary>
    /// Carries an index plus the frame sprite and its mini version for rarity frame changes.
    /// </summary>
    public delegate void ChangeOutterRarity(int index, Sprite outterSprite, Sprite miniSpr);

    /// <summary>
    /// Fields are public, so any script can add handlers with += or replace and clear the whole
    /// list with plain assignment.
    /// </summary>
    public MethodWithOneIntParameter delegateChangePage;
    public MethodWithOneIntParameter delegateChangeDeck;
    public MethodWithOneIntParameter delegateChooseZone;
    public MethodWithOneIntParameter delegateMoveToPage;
    public MethodWithOneIntParameter delegateUpgradeTower;
    public MethodWithOneIntParameter delegateClickFusionElementItem;
    public OnClickSimpleButton delegateClickUpgradeAndFindButton;
    public OnClickSimpleButton delegateClickPowerUp;
    public OnClickSimpleButton delegateClickEquipBtn;
    public OnClickSimpleButton delegateSave;
    public OnClickSimpleButton delegateApply;
    public OnClickSimpleButton delegateClickedSkillUpgrade;
    public UpgradePower delegateUpgradePower;
    public UpgradePower delegateOnHeroLevelChange;
    public UpgradePower delegateOnChangeRarity;
    public UpgradePower delegateClickItemTree;
    public UpgradePower delegateClickSkillUpgradeElement;
    public FusionItem delegateFusionItem;
    public ChangeOutterRarity delegateChangeOutter;

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Invoking a delegate with no handlers would throw NullReferenceException, so this and every
    /// other raise method checks for null first and does nothing when nobody listens.
    /// </summary>
    public void OnClickDoFusion(ShopDataItem data)
    {
        if (delegateFusionItem != null)
        {
            delegateFusionItem(data);
        }
    }

    #region Heroes upgrades events
    public void OnPageChange(int pageNo)
    {
        if (delegateChangePage != null)
        {
            delegateChangePage(pageNo);
        }
    }

    public void OnDeckChange(int index)
    {
        if (delegateChangeDeck != null)
        {
            delegateChangeDeck(index);
        }
    }

    public void OnClickPowerUpButton()
    {
        if (delegateClickPowerUp != null)
        {
            delegateClickPowerUp();
        }
    }

    public void OnClickUpgradeAndFind()
    {
        if (delegateClickUpgradeAndFindButton != null)
        {
            delegateClickUpgradeAndFindButton();
        }
    }


    public void OnClickEquipButton()
    {
        if (delegateClickEquipBtn != null)
        {
            delegateClickEquipBtn();
        }
    }

    /// <summary>
    /// Passes the level and cost through unchanged to every upgrade-power handler.
    /// </summary>
    public void OnClickButtonUpgrade(int currentlv, int cost)
    {
        if (delegateUpgradePower != null)
        {
            delegateUpgradePower(currentlv, cost);
        }
    }

    public void OnSave()
    {
        if (delegateSave != null)
        {
            delegateSave();
        }
    }

    /// <summary>
    /// Raises delegateChangeOutter with the hero ID and both sprites; OnChangeRarity below is a
    /// separate event that carries only the new rarity number.
    /// </summary>
    public void OnChangeLevelRarity(int idHero, Sprite newOutter, Sprite miniOutter)
    {
        if (delegateChangeOutter != null)
        {
            delegateChangeOutter(idHero, newOutter, miniOutter);
        }
    }

    public void OnClickApply()
    {
        if (delegateApply != null)
        {
            delegateApply();
        }
    }

    public void OnChangeRarity(int idHero, int newRarity)
    {
        if (delegateOnChangeRarity != null)
        {
            delegateOnChangeRarity(idHero, newRarity);
        }
    }
    #endregion

    #region Deck build up

    /// <summary>
    /// Raised by each zone button's click; the deck menu controller subscribes here to open that
    /// zone.
    /// </summary>
    public void OnChooseZone(int index)
    {
        if (delegateChooseZone != null)
        {
            delegateChooseZone(index);
        }
    }

    /// <summary>
    /// The upgrade view subscribes here and scrolls its card list to the given page.
    /// </summary>
    public void OnPageMove(int pageNo)
    {
        if (delegateMoveToPage != null)
        {
            delegateMoveToPage(pageNo);
        }
    }

    public void OnUpgradeTower(int towerID)
    {
        if (delegateUpgradeTower != null)
        {
            delegateUpgradeTower(towerID);
        }
    }
    public void OnClickFusionElementItem(int idItem)
    {
        if (delegateClickFusionElementItem != null)
        {
            delegateClickFusionElementItem(idItem);
        }
    }

    /// <summary>
    /// Sends an item ID and an index through the two-int signature to the item-tree handlers.
    /// </summary>
    public void OnCickItemTree(int idItem, int index)
    {
        if (delegateClickItemTree != null)
        {
            delegateClickItemTree(idItem, index);
        }
    }
    #endregion


    public void OnClickSkillUpgrade()
    {
        if (delegateClickedSkillUpgrade != null)
        {
            delegateClickedSkillUpgrade();
        }
    }
    /// <summary>
    /// Sends the skill slot index and its price to the skill-upgrade-element handlers.
    /// </summary>
    public void OnClickSkillUpgradeElement(int index, int price)
    {
        if (delegateClickSkillUpgradeElement != null)
        {
            delegateClickSkillUpgradeElement(index, price);
        }
    }
}
