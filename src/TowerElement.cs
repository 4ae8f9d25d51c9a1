/*
 * Shows one row of the tower upgrade list. SetInformation fills the fixed name, avatar and
 * description and sets the id. SetData shows the current level and upgrade cost. A click checks
 * coins and the level cap of 50 before raising EventBuildUpManager.OnUpgradeTower with the id.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Constant;
public class TowerElement : MonoBehaviour
{
    [SerializeField] private Text tittle;
    [SerializeField] private Button helpBtn;
    [SerializeField] private Text levelInfor;
    [SerializeField] private Text describe;
    [SerializeField] private Text coinCost;
    [SerializeField] private Image avatar;
    [SerializeField] private Button upgradeBtn;
    private int coinCostValue;
    public int id { get; set; }

    private int level;
    /// <summary>
    /// Example: level 12 is shown as "12 /50".
    /// </summary>
    private string levelString = "{0} /50";

    private void Awake()
    {
        upgradeBtn.onClick.AddListener(OnClick);
    }
    public void SetInformation(ShopTowerUpgrade information,Sprite avatarSpr)
    {
        
        tittle.text = information.nameItem;
        avatar.sprite = avatarSpr;
        describe.text = information.describe;
        id = information.id;
        avatar.SetNativeSize();
    }

    public void SetData(int level,int coinToUpgrade)
    {
        this.level = level;
        levelInfor.text = string.Format(levelString, level);
        // At level 50 or above the label shows MAX, but the cost value is still stored.
        coinCost.text = level >= 50 ? "MAX " : coinToUpgrade.ToString();
        coinCostValue = coinToUpgrade;
    }

    public void OnClick()
    {
        // The coin check applies only below the cap. Example: at level 50 with too few coins, the
        // max-level message appears, not the coin exchange.
        if(level < 50 && coinCostValue > DataController.Instance.userController.coin)
        {
            PopUpManager.instance.AskForExchangeCoin();
            return;
        }
        if (level >= 50)
        {
            PopUpManager.instance.ShowComfirm("Oop", "You got MAX level!!", null);
            return;
        }
        EventBuildUpManager.instance.OnUpgradeTower(id);
    }

}
