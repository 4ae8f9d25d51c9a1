/*
 * Builds the level select prefab and the element prefabs it uses: chapter, level, skill choose
 * button and hero avatar. The element prefabs are created first, because LevelSelectController and
 * LevelReadyView receive them as templates by field name. The root prefab path is the one
 * LobbyCanvas loads into levelSelectInstance. ReadyPanel builds the hidden ready panel under the
 * root and returns its filled view.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The campaign level select (MainMenuSceneController.levelSelectInstance): chapters, levels, normal/elite and the ready panel.
public static class LevelSelectScreen
{
    /// <summary>
    /// Number of deck buttons in the ready panel, numbered from 1; 3 gives Deck1 to Deck3, labelled
    /// Deck 1 to Deck 3.
    /// </summary>
    const int AMOUNT_DECK = 3;

    public static void Register()
    {
        GameObject chapter = Build.Prefab("Prefabs/UI/ChapterElement", typeof(SpriteRenderer), typeof(ChapterElement));
        // Fill runs first, and fadedColor is set on its result afterwards: mid grey, 0.5 on each
        // colour channel at full alpha.
        Build.Set(Build.Fill(chapter.GetComponent<ChapterElement>()), "fadedColor", new Color(0.5f, 0.5f, 0.5f, 1));

        GameObject level = Build.Prefab("Prefabs/UI/LevelElement", typeof(Image), typeof(Button), typeof(LevelElement));
        LevelElement levelElement = level.GetComponent<LevelElement>();
        Transform stars = Build.Node("Stars", level.transform).transform;
        Build.Set(levelElement, "starPanel", stars);
        // The star template is a Star node inside the Stars panel, not a separate prefab.
        Build.Set(levelElement, "starObj", Build.Node("Star", stars, typeof(Image)));
        Build.Fill(levelElement);

        GameObject skill = Build.Prefab("Prefabs/UI/SkillChooseButton", typeof(Image), typeof(Button), typeof(SkillChooseButton));
        Build.Fill(skill.GetComponent<SkillChooseButton>());
        Image avatar = Build.Prefab("Prefabs/UI/HeroAvatar", typeof(Image)).GetComponent<Image>();

        GameObject root = Build.Prefab("Prefabs/UI/LevelSelect", typeof(Canvas), typeof(LevelSelectController), typeof(BackObj));
        LevelSelectController controller = root.GetComponent<LevelSelectController>();
        Build.Set(root.GetComponent<BackObj>(), "btnBack", Build.Button("BtnBack", root.transform));
        Transform chapters = Build.Node("Chapters", root.transform).transform;
        Build.Set(controller, "parentChapter", chapters);
        Build.Set(controller, "centerChapter", Build.Node("Center", chapters).transform);
        Build.Set(controller, "chapterElement", chapter.GetComponent<ChapterElement>());
        Build.Set(controller, "parentLevel", Build.Node("Levels", root.transform).transform);
        Build.Set(controller, "levelElement", levelElement);
        Build.Set(controller, "toggleNormal", Build.Add<Toggle>("ToggleNormal", root.transform));
        Build.Set(controller, "toggleElite", Build.Add<Toggle>("ToggleElite", root.transform));
        Build.Set(controller, "btnPrev", Build.Button("BtnPrev", root.transform));
        Build.Set(controller, "btnNext", Build.Button("BtnNext", root.transform));
        Build.Set(controller, "btnReady", Build.Button("BtnReady", root.transform));
        // The ready panel receives the skill button and avatar prefabs built above.
        Build.Set(controller, "levelReadyView", ReadyPanel(root.transform, skill.GetComponent<SkillChooseButton>(), avatar));
    }

    static LevelReadyView ReadyPanel(Transform parent, SkillChooseButton skill, Image avatar)
    {
        LevelReadyView view = Build.Add<LevelReadyView>("LevelReady", parent);
        GameObject ready = Build.Node("Ready", view.transform);
        // Only Ready starts hidden; the LevelReady node that carries the view stays active, and
        // the close button targets Ready alone.
        ready.SetActive(false);
        Build.Set(view, "readyGameObject", ready);
        Build.Button("BtnClose", ready.transform).onClick.AddPersistentListener(ready, "SetActive", "False");
        List<Button> decks = new List<Button>();
        List<GameObject> highlights = new List<GameObject>();
        // listDecks[i] and listImageDeck[i] are index-aligned: the On node is the child of deck
        // button i.
        for (int i = 0; i < AMOUNT_DECK; i++)
        {
            decks.Add(Build.Button("Deck" + (i + 1), ready.transform));
            Build.Text("Name", decks[i].transform, "Deck " + (i + 1));
            highlights.Add(Build.Node("On", decks[i].transform));
        }
        Build.Set(view, "listDecks", decks);
        Build.Set(view, "listImageDeck", highlights);
        Build.Set(view, "parentCard", Build.Node("Cards", ready.transform).transform);
        Build.Set(view, "parentSkill", Build.Node("Skills", ready.transform).transform);
        Build.Set(view, "btnStart", Build.Button("BtnStart", ready.transform));
        Build.Set(view, "btnChooseSkill", skill);
        Build.Set(view, "imgAvatar", avatar);
        // Fill runs after every Set, and its result is what the controller stores as
        // levelReadyView.
        return Build.Fill(view);
    }
}
