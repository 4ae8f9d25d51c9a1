/*
 * Runs a ready panel where a crew is shown and a deck and skill are chosen. InitData must run
 * first, because it builds the avatars, skill buttons and listeners. Deck and start clicks only
 * report through EventMainMenuManager; highlighting waits for SetStateChooseBtn or SetStateSkill.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using TeamExpansion_ClassCollection;

public class LevelReadyView : MonoBehaviour {
    List<SkillChooseButton> listSkill = new List<SkillChooseButton>();
    List<Image> listAvatar = new List<Image>();

    [SerializeField] List<Button> listDecks = new List<Button>();
    [SerializeField] List<GameObject> listImageDeck = new List<GameObject>();
    [SerializeField] Transform parentCard, parentSkill;
    [SerializeField] Transform txtStarting;
    [SerializeField] Image imgAvatar;
    [SerializeField] SkillChooseButton btnChooseSkill;

    [SerializeField] Button btnStart;
    [SerializeField] GameObject readyGameObject;
    public void OpenReadyPanel() {
        readyGameObject.SetActive(true);
    }
    /// <summary>
    /// Indexes crew.crew by avatar count, so the crew needs at least six entries after one
    /// InitData.
    /// </summary>
    public void LoadDeck(HeroCrew crew) {
        DataController data = DataController.Instance;
        for (int i = 0; i < listAvatar.Count; i++) {
            IDHeroes id = crew.crew[i];
            Sprite avatar = data.GetAvatarHeroesByIDHeroes((int)id);
            listAvatar[i].sprite = avatar;
        }
    }
    void ChooseDeck(int index) {
        EventMainMenuManager.instance.OnChangeDeck(index);
    }
    /// <summary>
    /// Activates only the marker at index; an index outside the list hides them all.
    /// </summary>
    public void SetStateChooseBtn(int index) {
        for (int i = 0; i < listImageDeck.Count; i++)
        {
            listImageDeck[i].SetActive(i == index);
        }
    }
    void RefillAvatar(int amountFill) {
        for (int i = 0; i < amountFill; i++) {
            Image avatar = Instantiate(imgAvatar);
            avatar.transform.SetParent(parentCard, false);
            listAvatar.Add(avatar);
        }
    }
    /// <summary>
    /// Each call appends six avatars, three skill buttons and duplicate listeners, so it runs once.
    /// </summary>
    public void InitData() {
        RefillAvatar(6);
        for (int i = 0; i < listDecks.Count;i ++) {
            // Copies i because the lambda would otherwise capture the shared loop variable, and
            // every button would report listDecks.Count.
            int index = i;
            listDecks[i].onClick.AddListener(() => ChooseDeck(index));
        }
        DataResouce data = DataController.Instance.dataResource;
        // Needs at least three sprites in listSpriteSkillTower; button i gets sprite i and index
        // i.
        for (int i = 0; i < 3; i++) {
            Sprite avatar = data.listSpriteSkillTower[i];
            SkillChooseButton skillButton = Instantiate(btnChooseSkill);
            skillButton.SetAvatar(avatar);
            skillButton.transform.SetParent(parentSkill, false);
            listSkill.Add(skillButton);
            skillButton.SetIndex(i);
        }     

        btnStart.onClick.AddListener(OnClickPlay);
    }
    public void SetAllowStart(bool isAllow) {
        btnStart.interactable = isAllow;
    }
    public void SetStateSkill(int index) {
        for (int i = 0; i < listSkill.Count; i++)
        {
            listSkill[i].SetHighLight(i == index);
        }
    }
    public void OnClickPlay() {
        EventMainMenuManager.instance.OnClickPlayBtn();
    }
}
