/*
 * Lists a hero's skills with upgrade buttons. SetUpData stores hero level, star count, per-skill
 * levels and skill parameters, and RefreshData redraws text, prices and button states from them.
 * SetUpData must precede RefreshData.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillUpgradeView : MonoBehaviour
{
    [SerializeField] private Text[] listTxtSkill;
    [SerializeField] private Button[] listBtnUpgrade;

    private int heroLevel;
    private int star;
    private int[] levelSkill;
    private ParameterActiveSkill[] listSkill;
    private int[] listPrice;

    private void Awake()
    {
        listPrice = new int[listBtnUpgrade.Length];
        for (int i = 0; i < listBtnUpgrade.Length; i++)
        {
            int index = i;
            listBtnUpgrade[i].onClick.AddListener(() => OnClickUpgrade(index));
        }
    }

    public void SetUpData(int heroLevel, int star, int[] levelSkill, ParameterActiveSkill[] listSkill)
    {
        this.heroLevel = heroLevel;
        this.star = star;
        this.levelSkill = levelSkill;
        this.listSkill = listSkill;
    }

    public void RefreshData()
    {
        for (int i = 0; i < listTxtSkill.Length; i++)
        {
            bool unlocked = i < star;
            // Price grows linearly with level: level 3 with a base cost of 100 gives 300.
            listPrice[i] = levelSkill[i] * DataController.Instance.GetBaseCoinCostToUpgradeSkill(i);
            float percent = DataController.Instance.GetRateBonusLevelSkill(levelSkill[i]) * listSkill[i].parameter;
            string levelText = unlocked ? string.Format(StringHelper.LEVEL_AND_PRICE, levelSkill[i], listPrice[i]) : "Locked";
            listTxtSkill[i].text = string.Format(StringHelper.SKILL_NAME, listSkill[i].idPassive, percent.ToString("F2")) + "\n" + levelText;
            // Skills at positions from star onward are locked. An unlocked skill stays upgradable
            // while its level is under 10 or under the hero level, so a level 12 skill on a level
            // 15 hero can still upgrade.
            listBtnUpgrade[i].interactable = unlocked && (levelSkill[i] < 10 || levelSkill[i] < heroLevel);
        }
    }

    private void OnClickUpgrade(int index)
    {
        EventBuildUpManager.instance.OnClickSkillUpgradeElement(index, listPrice[index]);
        // levelSkill is the caller's array rather than a copy, so this refresh reflects any change
        // made to it.
        RefreshData();
    }
}
