/*
 * Singleton panel that presents a level-up: it waits for a pending animation flag to clear, then
 * shows the level number, the stamina reward and the hero avatars from that level's reward asset
 * while a Spine animation plays. Reward assets are taken from the shop data controller in Awake
 * and indexed by level minus one.
 */
using DG.Tweening;
using Spine.Unity;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class LevelUpShow : MonoBehaviour
{
    public static LevelUpShow instance;

    [SerializeField]
    private GameObject board;

    private List<LevelUpRewardData> listRewardData;

    [SerializeField]
    private Text staminaBonus;
    [SerializeField]
    private Text coinBonus;
    [SerializeField]
    private Text gemBonus;
    [SerializeField]
    private Text txtLevel;
    [SerializeField]
    private Transform parentCharacterShow;
    [SerializeField]
    private Image characterObject;
    private List<Image> listReward = new List<Image>();

    [SerializeField]
    private SkeletonGraphic skeletonGraphic;

    private void Awake()
    {
        if(instance == null)
        {
            instance = this;
        }
        else if(instance != this)
        {
            Destroy(gameObject);
        }

        board.SetActive(false);
        // Five avatar images are created once and reused; each showing hides them all and
        // re-enables only as many as the level lists heroes.
        for (int i = 0; i < 5; i++)
        {
            Image item = Instantiate(characterObject);
            item.transform.SetParent(parentCharacterShow, false);
            listReward.Add(item);
        }
        listRewardData = DataController.Instance.shopdataController.listLevelUpReward;
    }

    public void ShowLevelUp(int level)
    {
            StartCoroutine(IShowLevel(level));
    }


    IEnumerator IShowLevel(int level)
    {
        if (GameMannager.isWillShowAnim)
        {
            // Defers the display until GameMannager.isWillShowAnim is false.
            yield return new WaitUntil(() => !GameMannager.isWillShowAnim);
        }

        AudioAssistant.Shot(StringHelper.LEVEL_UP_SOUND);
        // Levels are 1-based here: level 1 reads element 0.
        LevelUpRewardData data = listRewardData[level - 1];
        txtLevel.text = level.ToString();
        // The stamina text is scrambled in over one second by DOTween.
        staminaBonus.DOText($"+ {data.GetQuantityOfValue(BaseDataUserID.ID_STAMINA)}", 1, true, ScrambleMode.All);
        ClearCharacterReward();
        for (int i = 0; i < data.listIdCharacter.Count; i++)
        {
            listReward[i].sprite = DataController.Instance.GetAvatarHeroesByIDHeroes((int)data.listIdCharacter[i]);
            listReward[i].gameObject.SetActive(true);
        }
        board.SetActive(true);
        // The level number stays hidden while the "start" animation plays and appears after the
        // Yielders.Get(1f) yield; "idle" is queued to loop after "start".
        txtLevel.gameObject.SetActive(false);
        skeletonGraphic.AnimationState.SetAnimation(0, "start", false);
        skeletonGraphic.AnimationState.AddAnimation(0, "idle", true, 0);
        yield return Yielders.Get(1f);
        txtLevel.gameObject.SetActive(true);
    }

    private void ClearCharacterReward()
    {
        for (int i = 0; i < listReward.Count; i++)
        {
            listReward[i].gameObject.SetActive(false);
        }
    }
}
