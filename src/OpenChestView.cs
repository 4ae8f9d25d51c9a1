/*
 * Builds the chest list and plays the chest opening sequence. Awake pools ten hidden reward tiles,
 * and CreateAChest adds a chest tile whose image is picked by the chest type's numeric value.
 * ShowChestReward starts a coroutine that picks the Spine skeleton for the chest type and shows
 * the reward panel with buttons hidden. It idles one second, plays the open animation, and fills
 * one pooled tile per reward item. One second later it shows the buttons.
 */
using System.Collections.Generic;
using System.Collections;
using UnityEngine;
using Spine.Unity;
using UnityEngine.UI;

public class OpenChestView : MonoBehaviour
{
    [SerializeField]
    private ChestElement chestObject;

    [SerializeField]
    private Transform transChestParent;

    [SerializeField]
    private GameObject allButtonPanel;

    [SerializeField]
    private GameObject gameObjRewardPanel;

    [SerializeField]
    private Transform transRewardParent;

    [SerializeField]
    private RewardChestElement rewardChestElement;

    /// <summary>
    /// Spine graphic whose skeleton data is swapped by chest type before each opening.
    /// </summary>
    public SkeletonGraphic chestAnimation;

    public SkeletonDataAsset commonSkeletonData;
    public SkeletonDataAsset mysterySkeletonData;

    private const string idle1 = "idle";
    private const string idle2 = "idle2";
    private const string openChest = "action";

    [SerializeField]
    private Transform chestPosition;

    private List<RewardChestElement> listReward = new List<RewardChestElement>();

    /// <summary>
    /// Read by each reward tile as the start point of its jump.
    /// </summary>
    public Vector3 ChestPosition { get { return chestPosition.position; } }

    private void Awake()
    {
        // Tiles are indexed by item position, so ten is the most reward items one opening can
        // display.
        for (int i = 0; i < 10; i++)
        {
            RewardChestElement rewardElement = Instantiate(rewardChestElement);
            rewardElement.transform.SetParent(transRewardParent, false);
            rewardElement.gameObject.SetActive(false);
            listReward.Add(rewardElement);
        }
    }

    public void CreateAChest(ChestData data)
    {
        ChestElement chestElement = Instantiate(chestObject);
        int chestAvatarId = (int)data.chestType;
        Sprite avatar = DataController.Instance.dataResource.listImageChest[chestAvatarId];
        chestElement.SetData(data, avatar);
        chestElement.transform.SetParent(transChestParent, false);
    }

    public void ShowChestReward(typeOfChest chestType, List<ChestItemData> listData)
    {
        StartCoroutine(IShowChestAnimation(chestType, listData));
    }

    private IEnumerator IShowChestAnimation(typeOfChest chestType, List<ChestItemData> listData)
    {
        switch (chestType)
        {
            case typeOfChest.COMMON_CHEST:
                chestAnimation.skeletonDataAsset = this.commonSkeletonData;
                break;

            case typeOfChest.MYSTERY_CHEST:
                chestAnimation.skeletonDataAsset = this.mysterySkeletonData;
                break;

            default:
                break;
        }
        // Initialize(true) rebuilds the graphic from the skeleton data just assigned; other chest
        // types keep the previous asset.
        chestAnimation.Initialize(true);
        gameObjRewardPanel.SetActive(true);
        HideAllReward();
        HideAllButton();
        chestAnimation.AnimationState.AddAnimation(0, idle1, true, 0);
        yield return Yielders.Get(1.0f);
        // SetAnimation replaces the queued looping idle with the one-shot open, and idle2 is
        // queued to loop once the open ends.
        chestAnimation.AnimationState.SetAnimation(0, openChest, false);
        chestAnimation.AnimationState.AddAnimation(0, idle2, true, 0);
        // avatar carries over between items, so a type other than CARD_PIECE or EQUIPMENT reuses
        // the previous item's sprite.
        Sprite avatar = new Sprite();
                for (int i = 0; i < listData.Count; i++)
                {
                    ChestItemData dataItem = listData[i];
                    switch (dataItem.typeItem)
                    {
                        case DataItemType.CARD_PIECE:
                            avatar = DataController.Instance.GetAvatarHeroesByIDCards(dataItem.id);
                            break;

                        case DataItemType.EQUIPMENT:
                            avatar = DataController.Instance.GetItemAvatar(dataItem.id);
                            break;

                        default:
                            break;
                    }
                    // SetData also activates the tile and starts its own jump animation.
                    listReward[i].SetData(dataItem.typeItem, avatar, dataItem.quantity);
                }
        yield return Yielders.Get(1.0f);
        ShowAllButton();
        yield break;
    }

    private void HideAllReward()
    {
        for (int i = 0; i < listReward.Count; i++)
        {
            listReward[i].gameObject.SetActive(false);
        }
    }

    private void HideAllButton()
    {        
        allButtonPanel.SetActive(false);
    }

    private void ShowAllButton()
    {
        allButtonPanel.SetActive(true);
    }
}
