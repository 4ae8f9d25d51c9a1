/*
 * Campaign level-select screen. Awake wires buttons and toggles to EventMainMenuManager methods
 * and subscribes this class's handlers to that manager's delegates. Start lays out one element per
 * chapter and shows the last open chapter at normal difficulty. Levels unlock by earned stars. The
 * ready panel edits the chosen deck and skill. Play spends stamina, stores the level in
 * GameMannager's static fields and loads the gameplay scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelSelectController : MonoBehaviour
{
    [SerializeField] ChapterElement chapterElement;
    [SerializeField] Transform parentChapter;
    [SerializeField] Transform centerChapter;
    [SerializeField] float distanceChapter = 3f;
    [SerializeField] LevelElement levelElement;
    [SerializeField] Transform parentLevel;
    [SerializeField] LevelReadyView levelReadyView;
    [SerializeField] Button btnNext, btnPrev, btnReady;
    [SerializeField] Toggle toggleNormal, toggleElite;

    private List<LevelElement> listLevel = new List<LevelElement>();
    private List<ChapterCampaign> listChapter;
    private ProfileUserController userController;
    private int indexChapter;
    private int currentIdLevel;
    private LevelDifficult levelDiff;

    private void Awake()
    {
        EventMainMenuManager events = EventMainMenuManager.instance;
        events.delegateClickedChapter += OnClickedChapter;
        events.delegateClickedLevel += OnClickedLevel;
        events.delegateSetCurrentIdLevel += SetCurrentIdLevel;
        events.delegateOnLevelSelectClickNext += OnClickNext;
        events.delegateOnLevelSelectClickPrev += OnClickPrev;
        events.delegateOnClickToggleNormal += OnClickToggleNormal;
        events.delegateOnClickToggleElite += OnClickToggleElite;
        events.delegateClickChangeDeck += OnChangeDeck;
        events.delegateClickChangeSkill += OnChangeSkill;
        events.delegateOnClickedReadyBtn += OnClickReady;
        events.delegateOnClickedPlayBtn += OnClickPlay;
        btnNext.onClick.AddListener(events.OnLevelSelectClickNext);
        btnPrev.onClick.AddListener(events.OnLevelSelectClickPrev);
        btnReady.onClick.AddListener(events.OnClickReadyBtn);
        toggleNormal.onValueChanged.AddListener(events.ClickedToggleNormal);
        toggleElite.onValueChanged.AddListener(events.ClickedToggleElite);
    }

    private void Start()
    {
        listChapter = DataController.Instance.shopdataController.listChapterCampaign;
        userController = DataController.Instance.userController;
        levelReadyView.InitData();
        for (int i = 0; i < listChapter.Count; i++)
        {
            ChapterElement chapter = Instantiate(chapterElement, parentChapter);
            // Chapters sit distanceChapter apart along local x, so with 3 units chapter index 2
            // sits at x = 6.
            chapter.transform.localPosition = Vector3.right * distanceChapter * i;
            chapter.rotateToCenter(centerChapter);
            chapter.SetData(i + 1, IsChapterOpen(i));
            // The loop keeps overwriting indexChapter, so it ends on the last open chapter: with
            // chapters 0 and 1 open and 2 locked, it is 1.
            if (IsChapterOpen(i)) indexChapter = i;
        }
        SetLevelDifficult(LevelDifficult.NORMAL);
    }

    private int GetStar(int idLevel, LevelDifficult diff)
    {
        // Stars are stored per level id and difficulty, under the key built by
        // StringHelper.keyLevelId.
        return userController.GetStarLevel(StringHelper.keyLevelId(idLevel, diff));
    }

    private bool IsLevelOpen(LevelCampaign level, LevelDifficult diff)
    {
        // Elite needs a star on the same level at normal. Normal needs a star on the level whose
        // id is one lower, unless it is the first level of the first chapter. Level 12 opens once
        // level 11 has a star, so ids must run consecutively across chapters.
        if (diff == LevelDifficult.ELITE) return GetStar(level.id, LevelDifficult.NORMAL) > 0;
        return level == listChapter[0].listLevelsCampaign[0] || GetStar(level.id - 1, diff) > 0;
    }

    private bool IsChapterOpen(int index)
    {
        // Out-of-range indexes count as closed, which stops Next at the last chapter; otherwise a
        // chapter is open when its first normal level is.
        return index >= 0 && index < listChapter.Count && IsLevelOpen(listChapter[index].listLevelsCampaign[0], LevelDifficult.NORMAL);
    }

    private void ShowChapter(int index)
    {
        indexChapter = index;
        // Level elements are pooled: the list grows to the largest chapter shown so far and never
        // shrinks.
        List<LevelCampaign> listLevelsCampaign = listChapter[index].listLevelsCampaign;
        while (listLevel.Count < listLevelsCampaign.Count) listLevel.Add(Instantiate(levelElement, parentLevel));
        for (int i = 0; i < listLevel.Count; i++)
        {
            // Every element is hidden first, so locked levels and spares left from a longer
            // chapter stay hidden.
            listLevel[i].gameObject.SetActive(false);
            if (i >= listLevelsCampaign.Count || !IsLevelOpen(listLevelsCampaign[i], levelDiff)) continue;
            LevelCampaign level = listLevelsCampaign[i];
            // The label joins chapter and level, both 1-based, for example "2 - 3".
            listLevel[i].SetData(string.Format("{0} - {1}", index + 1, i + 1), level.id, level.GetReward(levelDiff).quantityExp, GetStar(level.id, levelDiff));
            // currentIdLevel ends on the last open level shown. With levels 1 to 4 of ten open it
            // is the fourth level's id; a chapter with none open leaves it unchanged.
            currentIdLevel = level.id;
        }
    }

    private void SetLevelDifficult(LevelDifficult diff)
    {
        // levelDiff is set before the toggles change, because setting isOn raises onValueChanged
        // and its listeners run while this method is still executing.
        levelDiff = diff;
        toggleNormal.isOn = diff == LevelDifficult.NORMAL;
        toggleElite.isOn = diff == LevelDifficult.ELITE;
        ShowChapter(indexChapter);
    }

    private void OnClickedChapter(int id)
    {
        // Chapter ids are 1-based, matching SetData(i + 1) in Start.
        ShowChapter(id - 1);
    }

    private void OnClickNext()
    {
        // Next moves only into an open chapter.
        if (IsChapterOpen(indexChapter + 1)) ShowChapter(indexChapter + 1);
    }

    private void OnClickPrev()
    {
        if (indexChapter > 0) ShowChapter(indexChapter - 1);
    }

    private void OnClickToggleNormal(bool isNormal)
    {
        // A false value, as when the toggle is switched off, is ignored.
        if (isNormal) SetLevelDifficult(LevelDifficult.NORMAL);
    }

    private void OnClickToggleElite(bool isElite)
    {
        if (isElite) SetLevelDifficult(LevelDifficult.ELITE);
    }

    private void SetCurrentIdLevel(int id)
    {
        currentIdLevel = id;
    }

    private void OnClickedLevel(int id)
    {
        SetCurrentIdLevel(id);
        // Clicking a level selects it and opens the ready panel directly.
        OnClickReady();
    }

    private void OnClickReady()
    {
        levelReadyView.OpenReadyPanel();
        // Reloads the saved deck and skill, so the panel reflects the profile each time it opens.
        OnChangeDeck(userController.CurrentGroup);
        levelReadyView.SetStateSkill(userController.CurrentSkill);
    }

    private void OnChangeDeck(int index)
    {
        userController.CurrentGroup = index;
        HeroCrew heroCrew = userController.GetCurrentHeroDeck();
        levelReadyView.LoadDeck(heroCrew);
        levelReadyView.SetStateChooseBtn(index);
        // Start is allowed when at least one slot holds a hero other than NONE.
        levelReadyView.SetAllowStart(System.Array.Exists(heroCrew.crew, id => id != IDHeroes.NONE));
    }

    private void OnChangeSkill(int index)
    {
        userController.CurrentSkill = index;
        levelReadyView.SetStateSkill(index);
    }

    private void OnClickPlay()
    {
        // currentIdLevel is resolved first to its chapter, then to the level inside it.
        LevelCampaign levelCampaign = DataController.Instance.shopdataController.GetChapterByIdLvl(currentIdLevel).GetLvlById(currentIdLevel);
        RewardCampaign rw = levelCampaign.GetReward(levelDiff);
        // The reward's quantityExp is the stamina charged. With too little stamina, the exchange
        // prompt opens and nothing else happens.
        if (userController.stamina < rw.quantityExp)
        {
            PopUpManager.instance.AskForExchangeStamina();
            return;
        }
        // Stamina is deducted before the scene loads. The level id, reward and difficulty go into
        // GameMannager's static fields, which outlive the scene change.
        userController.AddStamina(-rw.quantityExp);
        GameMannager.currentLevelCampaignId = levelCampaign.id;
        GameMannager.currentLevelReward = rw;
        GameMannager.levelDifficult = levelDiff;
        GameMannager.LoadSceneWithLoading(DataConfig.HASH_ID_SCENE[SceneName.GAME_PLAY_SCENE]);
    }
}
