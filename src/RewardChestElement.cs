/*
 * Shows one chest reward as a tile that flies out of the chest. SetData picks the card-piece or
 * equipment image, sets the amount, and activates the tile with its piece and text hidden. After
 * 0.3 s the piece jumps from the chest position to its laid-out spot while scaling up from zero.
 * The amount appears 0.5 s later.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using DG.Tweening;

public class RewardChestElement : MonoBehaviour
{
    [SerializeField]
    private Image imgCardPiece;

    [SerializeField]
    private Image imgEquipment;

    [SerializeField]
    private Text txtAmountShow;

    [SerializeField]
    private Transform transCardPiece;

    private Vector3 chestPosition;

    private const string amountString = "x{0}";

    public void SetData(DataItemType typeReward, Sprite avatar, int amount)
    {
        switch (typeReward)
        {
            case DataItemType.CARD_PIECE:
                imgCardPiece.sprite = avatar;
                imgCardPiece.gameObject.SetActive(true);
                imgEquipment.gameObject.SetActive(false);
                break;

            case DataItemType.EQUIPMENT:
                imgEquipment.sprite = avatar;
                imgCardPiece.gameObject.SetActive(false);
                imgEquipment.gameObject.SetActive(true);
                break;

            default:
                break;
        }

        txtAmountShow.text = string.Format(amountString, amount);
        gameObject.SetActive(true);
        transCardPiece.gameObject.SetActive(false);
        txtAmountShow.gameObject.SetActive(false);
        StartCoroutine(IDoAnimation());
    }

    private IEnumerator IDoAnimation()
    {
        yield return Yielders.Get(0.3f);
        transCardPiece.gameObject.SetActive(true);
        // Looks up the OpenChestView in the scene each time to get the jump start.
        chestPosition = FindObjectOfType<OpenChestView>().ChestPosition;
        // Captured before moving the piece, so the jump ends where the layout placed it.
        Vector3 endPosition = transCardPiece.position;
        transCardPiece.position = chestPosition;
        transCardPiece.DOJump(endPosition, 1.5f, 1, 0.5f);
        transCardPiece.localScale = Vector3.zero;
        transCardPiece.DOScale(Vector3.one, 0.5f);
        yield return Yielders.Get(0.5f);
        txtAmountShow.gameObject.SetActive(true);
        yield break;
    }
}
