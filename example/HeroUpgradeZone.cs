/*
 * Assembles the hero upgrade zone prefab and the element prefabs it spawns. Register creates the
 * zone root with BackObj, UpgradeView and UpgradeController, builds each area as child nodes, and
 * passes each node, text or button to the view by field name through Build.Set. Card and Group
 * build separate element prefabs that the view keeps as templates. SkillUpgradePopup, PowerUpPanel
 * and ItemPopup instead add their own view component to the zone root and build a hidden panel
 * under it. Build.Fill(view) runs only after every explicit Set on the view.
 */
using Spine.Unity;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.UI.Extensions;

// The hero upgrade zone of "02 BuildUp": hero cards in a scroll snap, stats and skill tabs, skill groups,
// the level-up panel, the skill upgrade popup and the item popup, with the element prefabs they spawn.
public static class HeroUpgradeZone
{
    public const string PATH = "Prefabs/BuildUp/HeroUpgrade";

    public static void Register()
    {
        GameObject zone = Build.Prefab(PATH, typeof(BackObj));
        // Build.Set matches fields by string name, so renaming a field on the component means
        // renaming the string here too.
        Build.Set(zone.GetComponent<BackObj>(), "btnBack", Build.Button("BackBtn", zone.transform));
        Transform root = zone.transform;
        UpgradeView view = zone.AddComponent<UpgradeView>();
        zone.AddComponent<UpgradeController>();

        GameObject cards = Build.Node("Cards", root, typeof(HorizontalScrollSnap));
        Transform content = Build.Node("Content", cards.transform).transform;
        // The ScrollRect on Cards is pointed at Content before the snap goes to the view;
        // GetComponent returns null, and this line throws, if Cards carries no ScrollRect.
        cards.GetComponent<ScrollRect>().content = content.GetComponent<RectTransform>();
        view.scrollRect = cards.GetComponent<HorizontalScrollSnap>();
        Build.Set(view, "content", content);
        // The view gets the card prefab's UpgradeCardElement as a template, not a child of
        // Content.
        Build.Set(view, "cardElement", Card());
        // Next and previous are stored as GameObjects, unlike the Button references set elsewhere
        // in this method.
        Build.Set(view, "nextBtn", Build.Button("NextBtn", root).gameObject);
        Build.Set(view, "prevBtn", Build.Button("PrevBtn", root).gameObject);

        GameObject demo = Build.Node("Demo", root, typeof(Image), typeof(Button));
        HeroesUpgradeDemo demoCharacter = demo.AddComponent<HeroesUpgradeDemo>();
        demoCharacter.graphicSpine = Build.Add<SkeletonGraphic>("Spine", demo.transform);
        Build.Set(view, "demoCharacter", demoCharacter);
        view.nameCharacter = Build.Text("Name", root);
        view.pieceShow = Build.Text("Piece", root);
        Button upgradeNFindBtn = Build.Button("EvolveBtn", root);
        Build.Set(view, "upgradeNFindBtn", upgradeNFindBtn);
        Build.Set(view, "upgradeNFindTxt", Build.Text("Text", upgradeNFindBtn.transform));
        view.starParent = Build.Node("Stars", root).transform;
        Build.Set(view, "starObject", Build.Prefab("Prefabs/BuildUp/Star"));

        Build.Set(view, "toggleStatus", Build.Add<Toggle>("StatusTab", root));
        Build.Set(view, "toggleSkill", Build.Add<Toggle>("SkillTab", root));
        GameObject status = Build.Node("Status", root);
        Build.Set(view, "statusGameobject", status);
        Build.Set(view, "statusRec", status.GetComponent<RectTransform>());
        Build.Set(view, "statusText", Build.Add<TextMeshProUGUI>("Stats", status.transform));
        GameObject skills = Build.Node("Skills", root);
        // Only Status starts active, so the stats panel is the one shown first; Skills is stored
        // both as skillRec and as skillGroupParent.
        skills.SetActive(false);
        Build.Set(view, "skillRec", skills.GetComponent<RectTransform>());
        Build.Set(view, "skillGroupParent", skills.transform);
        Build.Set(view, "skillGroup", Group());
        Build.Set(view, "powerUpBtn", Build.Button("PowerUpBtn", root));
        Build.Set(view, "powerUpgrade", Build.Button("SkillUpgradeBtn", root));
        Build.Set(view, "popUpSkill", SkillUpgradePopup(zone));
        Build.Set(view, "scrollerInfor", zone.AddComponent<ScrollRect>());
        PowerUpPanel(zone);
        ItemPopup(zone);
        // Fill on the view runs after every explicit Set on it, so the popups and panels built
        // above already exist under the zone.
        Build.Fill(view);
        // Transform.Find returns null when no child of that name exists, so this line throws
        // unless a skillDotObj child is under the zone root by now; no node of that name is
        // created in this method.
        root.Find("skillDotObj").gameObject.SetActive(false);
    }

    static UpgradeCardElement Card()
    {
        GameObject card = Build.Prefab("Prefabs/BuildUp/UpgradeCard", typeof(Button));
        UpgradeCardElement element = card.AddComponent<UpgradeCardElement>();
        Build.Set(element, "level", Build.Text("Level", card.transform));
        Build.Fill(element);
        // The avatar child is looked up after Build.Fill; if Find returns null, GetComponent on it
        // throws.
        Build.Set(element, "listShouldBeGrayScale", new[] { card.transform.Find("avatar").GetComponent<Image>() });
        return element;
    }

    static SkillGroup Group()
    {
        GameObject group = Build.Prefab("Prefabs/BuildUp/SkillGroup");
        SkillGroup skillGroup = group.AddComponent<SkillGroup>();
        // listItemAvatar and listEquipped are index-aligned: entry i is the image of button Item i
        // and its Equipped child. With AMOUNT_ITEM_COMBO at 3, the group gets Item0 to Item2, each
        // with one Equipped node.
        Image[] items = new Image[HeroesInventory.AMOUNT_ITEM_COMBO];
        GameObject[] equipped = new GameObject[items.Length];
        for (int i = 0; i < items.Length; i++)
        {
            items[i] = Build.Button("Item" + i, group.transform).GetComponent<Image>();
            equipped[i] = Build.Node("Equipped", items[i].transform);
        }
        Build.Set(skillGroup, "listItemAvatar", items);
        Build.Set(skillGroup, "listEquipped", equipped);
        Build.Set(skillGroup, "btnApply", Build.Button("ApplyBtn", group.transform));
        Build.Set(skillGroup, "orbActive", Build.Node("Orb", group.transform));
        // Name, level and upgrade button sit under the Skill node, which is stored as skillObj.
        GameObject skill = Build.Node("Skill", group.transform);
        Build.Set(skillGroup, "skillObj", skill);
        Build.Set(skillGroup, "txtSkillName", Build.Text("Name", skill.transform));
        Build.Set(skillGroup, "txtSkillLevel", Build.Text("Level", skill.transform));
        Build.Set(skillGroup, "btnUpgrade", Build.Button("UpgradeBtn", skill.transform));
        return skillGroup;
    }

    /// <summary>
    /// Builds the hidden skill upgrade popup under the zone and returns its root for popUpSkill;
    /// the SkillUpgradeView component goes on the zone root, not on the popup.
    /// </summary>
    static GameObject SkillUpgradePopup(GameObject zone)
    {
        GameObject popup = Build.Node("SkillUpgradePopup", zone.transform);
        SkillUpgradeView skillUpgradeView = zone.AddComponent<SkillUpgradeView>();
        Text[] texts = new Text[HeroesInventory.AMOUNT_SKILL];
        Button[] buttons = new Button[texts.Length];
        // One Skill i button per HeroesInventory.AMOUNT_SKILL, with its label as a child, so
        // listTxtSkill[i] belongs to listBtnUpgrade[i].
        for (int i = 0; i < texts.Length; i++)
        {
            buttons[i] = Build.Button("Skill" + i, popup.transform);
            texts[i] = Build.Text("Text", buttons[i].transform);
        }
        Build.Set(skillUpgradeView, "listTxtSkill", texts);
        Build.Set(skillUpgradeView, "listBtnUpgrade", buttons);
        Build.Button("CloseBtn", popup.transform).onClick.AddPersistentListener(popup, "SetActive", "false");
        // Deactivated only after all its children exist, so the popup starts hidden.
        popup.SetActive(false);
        return popup;
    }

    /// <summary>
    /// PowerUpView lives on the zone root next to UpgradeView; its panel starts hidden and is not
    /// returned or given to UpgradeView.
    /// </summary>
    static void PowerUpPanel(GameObject zone)
    {
        GameObject panel = Build.Node("PowerUpPanel", zone.transform);
        PowerUpView powerUpView = zone.AddComponent<PowerUpView>();
        Build.Set(powerUpView, "panel", panel);
        Build.Set(powerUpView, "txtLevel", Build.Text("Level", panel.transform));
        Build.Set(powerUpView, "txtCost", Build.Text("Cost", panel.transform));
        Build.Set(powerUpView, "btnUpgrade", Build.Button("UpgradeBtn", panel.transform));
        Build.Set(powerUpView, "btnClose", Build.Button("CloseBtn", panel.transform));
        panel.SetActive(false);
    }

    static void ItemPopup(GameObject zone)
    {
        GameObject panel = Build.Node("ItemPopup", zone.transform);
        SkillPopUp skillPopUp = zone.AddComponent<SkillPopUp>();
        Build.Set(skillPopUp, "panel", panel);
        Build.Set(skillPopUp, "imgIcon", Build.Add<Image>("Icon", panel.transform));
        Build.Set(skillPopUp, "txtName", Build.Text("Name", panel.transform));
        Build.Set(skillPopUp, "txtQuantity", Build.Text("Quantity", panel.transform));
        Build.Set(skillPopUp, "txtAttribute", Build.Text("Attribute", panel.transform));
        Build.Set(skillPopUp, "treeParent", Build.Node("Tree", panel.transform).transform);
        Build.Set(skillPopUp, "fusionParent", Build.Node("Components", panel.transform).transform);
        Build.Set(skillPopUp, "txtFusionCost", Build.Text("FusionCost", panel.transform));
        Build.Set(skillPopUp, "btnFusion", Build.Button("FusionBtn", panel.transform));
        Build.Set(skillPopUp, "btnEquip", Build.Button("EquipBtn", panel.transform));
        Build.Set(skillPopUp, "btnClose", Build.Button("CloseBtn", panel.transform));
        Build.Set(skillPopUp, "levelParent", Build.Node("Levels", panel.transform).transform);

        GameObject fusion = Build.Prefab("Prefabs/BuildUp/ItemFusionElement", typeof(Button));
        // Build.Fill's result is passed straight on, so each template is filled before SkillPopUp
        // receives it; the three templates are separate prefabs, not children of the panel.
        Build.Set(skillPopUp, "fusionElement", Build.Fill(fusion.AddComponent<ItemFusionElement>()));
        GameObject tree = Build.Prefab("Prefabs/BuildUp/ItemTreeElement", typeof(Image), typeof(Button));
        Build.Set(skillPopUp, "treeElement", Build.Fill(tree.AddComponent<ItemTreeElement>()));
        GameObject level = Build.Prefab("Prefabs/BuildUp/LevelAccquireElement", typeof(Button));
        Build.Set(skillPopUp, "levelElement", Build.Fill(level.AddComponent<LevelAccquireElement>()));
        panel.SetActive(false);
    }
}
