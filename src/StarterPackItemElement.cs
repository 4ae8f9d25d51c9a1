/*
 * UI cell for one bonus item: sets its icon and border sprites and shows the amount as x followed
 * by the number, 1 by default.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarterPackItemElement : MonoBehaviour
{
    [SerializeField]
    private Image avatar;
    [SerializeField]
    private Image boarder;
    [SerializeField]
    private Text txtAmountBonus;
    public void SetDataAvatar(Sprite avatarSprite,Sprite boarderSpr, int amount = 1)
    {
        avatar.sprite = avatarSprite;
        boarder.sprite = boarderSpr;
        txtAmountBonus.text = string.Format("x{0}", amount);
    }
}
