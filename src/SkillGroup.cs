/*
 * UI row for one combo skill, showing the combo's item avatars with equipped marks, the skill name
 * and level, and upgrade and apply buttons. Callers run init once to wire the buttons, then
 * SetItem to load a combo's items, which clears any previous state. SetData then marks equipped
 * slots and passes the index of the group allowed to apply. Item clicks open the UpgradeController
 * skill view, and upgrade and apply go to EventBuildUpManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillGroup : MonoBehaviour
{
    [SerializeField] private GameObject orbActive;
    [SerializeField] private GameObject skillObj;
    [SerializeField] private Text txtSkillName;
    [SerializeField] private Text txtSkillLevel;
    [SerializeField] private Button btnUpgrade;
    [SerializeField] private Button btnApply;
    [SerializeField] private Image[] listItemAvatar;
    [SerializeField] private GameObject[] listEquipped;

    public int index;
    private IdItem[] listItem;
    private ComboSkillState comboState;
    private int indexApply;
    private int costUpgrade;

    public void init()
    {
        btnUpgrade.onClick.AddListener(OnClickUpgrade);
        btnApply.onClick.AddListener(OnClickApply);
        for (int i = 0; i < listItemAvatar.Length; i++)
        {
            // Copying i into slot gives each lambda its own slot number instead of the loop
            // variable's final value.
            int slot = i;
            listItemAvatar[i].GetComponent<Button>().onClick.AddListener(() => OnClickItem(slot));
        }
    }

    public void SetOrbActive(bool isActive)
    {
        orbActive.SetActive(isActive);
    }

    public void SetSkillActive(bool isActive)
    {
        skillObj.SetActive(isActive);
    }

    public void SetBtnUpgradeActive(bool isActive)
    {
        btnUpgrade.gameObject.SetActive(isActive);
    }

    public void SetItem(ShopdataComboItem comboItem)
    {
        listItem = comboItem.listItem;
        comboState = null;
        for (int i = 0; i < listItemAvatar.Length; i++)
        {
            // Requires listItem to have at least as many entries as avatar slots.
            listItemAvatar[i].sprite = DataController.Instance.GetItemAvatar((int)listItem[i]);
            listEquipped[i].SetActive(false);
        }
        btnApply.gameObject.SetActive(false);
    }

    public void SetData(ComboSkillState state, int indexApply)
    {
        comboState = state;
        this.indexApply = indexApply;
        for (int i = 0; i < listEquipped.Length; i++)
        {
            listEquipped[i].SetActive(state.itemsState[i]);
        }
        // Apply shows only on the group whose index equals indexApply, when every item is equipped
        // and the orb is inactive.
        btnApply.gameObject.SetActive(index == indexApply && state.IsFull() && !orbActive.activeSelf);
    }

    public void SetDataSkill(string skillName, string levelText, int cost)
    {
        txtSkillName.text = skillName;
        txtSkillLevel.text = levelText;
        costUpgrade = cost;
    }

    private void OnClickItem(int slot)
    {
        // Equipping is allowed only after SetData has run, on the applying group, for a slot not
        // yet equipped.
        bool isAllowEquip = comboState != null && index == indexApply && !comboState.itemsState[slot];
        FindObjectOfType<UpgradeController>().OpenSkillView(isAllowEquip, listItem[slot], new Int2(index, slot));
    }

    private void OnClickUpgrade()
    {
        EventBuildUpManager.instance.OnClickSkillUpgradeElement(index, costUpgrade);
    }

    private void OnClickApply()
    {
        EventBuildUpManager.instance.OnClickApply();
    }
}
