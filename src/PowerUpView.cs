/*
 * Panel that previews a hero's next level and its coin cost, then forwards the upgrade request to
 * the build-up event manager when the player confirms.
 */
using UnityEngine;
using UnityEngine.UI;

public class PowerUpView : MonoBehaviour
{
    [SerializeField] private GameObject panel;
    [SerializeField] private Text txtLevel;
    [SerializeField] private Text txtCost;
    [SerializeField] private Button btnUpgrade;
    [SerializeField] private Button btnClose;

    private string levelString = "Level {0} > {1}";
    private int toLevel;
    private int cost;

    private void Awake()
    {
        btnUpgrade.onClick.AddListener(OnClickUpgrade);
        btnClose.onClick.AddListener(() => panel.SetActive(false));
    }

    public void OpenPanel(int idHero)
    {
        int level = DataController.Instance.userController.GetHeroInventory(idHero).level;
        // Target level and cost are captured when the panel opens, so the click sends exactly the
        // values that were shown.
        toLevel = level + 1;
        cost = DataController.Instance.GetCoinToPowerUpHero(toLevel);
        txtLevel.text = string.Format(levelString, level, toLevel);
        txtCost.text = cost.ToString();
        panel.SetActive(true);
    }

    private void OnClickUpgrade()
    {
        panel.SetActive(false);
        EventBuildUpManager.instance.OnClickButtonUpgrade(toLevel, cost);
    }
}
