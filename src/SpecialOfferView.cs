/*
 * Displays the special offer for SpecialOffController. It shows the banner for the current offer,
 * the 3-in-1 or 4-in-1 sprite, the price and the countdown, and it relays the buy button and the
 * show-today toggle back to the controller.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpecialOfferView : MonoBehaviour
{
    SpecialOffController controller = null;
    [SerializeField] Button btnBuy = null;
    [SerializeField] Text txtPrice = null;
    [SerializeField] Text txtCounterTime = null;
    [SerializeField] GameObject[] listGameObjectBanner = null;
    [SerializeField] Sprite spr3in1 = null;
    [SerializeField] Sprite spr4in1 = null;
    [SerializeField] Image packTypeImage = null;

    [SerializeField]
    Toggle showTodayToggle = null;

    public void InitData(SpecialOffController control)
    {
        controller = control;
        btnBuy.onClick.AddListener(BuyThisSpecial);
        // The toggle is set before its listener is added, so restoring the stored state does not
        // write it back. The toggle is on when AllowShowToday is false.
        showTodayToggle.isOn = !SpecialOffController.AllowShowToday();
        showTodayToggle.onValueChanged.AddListener(OnToggleChange);
    }
 
    public void ShowOffer(int index,bool is3in1, string price)
    {
        for (int i = 0; i < listGameObjectBanner.Length; i++)
        {
            // Only the banner whose position equals index stays active.
            listGameObjectBanner[i].SetActive(i == index);
        }
        packTypeImage.sprite = is3in1 ? spr3in1 : spr4in1;
        txtPrice.text = price;
    }

    public void ShowTimeCD(string textTime)
    {
        txtCounterTime.text = textTime;
    }

    private void BuyThisSpecial()
    {
        controller.RequestBuyProduct();
    }

    private void OnToggleChange(bool isOn)
    {
        controller.OnToggleTodayChange(isOn);
    }
}
