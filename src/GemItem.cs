/*
 * A shop row that fills its icon, price, description and hot badge from a GemData and keeps the
 * product id. When the buy button is clicked it passes that id to the in-app shop. The local price
 * can later be replaced by an online price string.
 */
using UnityEngine;
using UnityEngine.UI;
using Debug = DebugX.Debug;

public class GemItem : MonoBehaviour
{
    [SerializeField] private Image _PreviewImg;
    [SerializeField] private Text DescriptionText;
    [SerializeField] private Text PriceText;
    [SerializeField] private Button BuyBtn;
    private string id;

    [SerializeField] private GameObject hotObject;

    private void Awake()
    {
        BuyBtn.onClick.AddListener(BuyProduct);
    }

    private void BuyProduct()
    {
        InAppShop.instance.BuyProduct(id);
    }

    public void DestroyButton()
    {
        gameObject.SetActive(false);
    }

    public void Initer(GemData data)
    {
        id = data.id;
        // The icon is chosen by casting the GemIndex value to an int and using it as a position in
        // listIconGem.
        _PreviewImg.sprite = DataController.Instance.dataResource.listIconGem[(int) data.index];
        PriceText.text = data.priceLocal;
        DescriptionText.text = data.descriptText;
        _PreviewImg.SetNativeSize();
        hotObject.SetActive(data.isHot);
    }

    public void setOnlinePrice(string price)
    {
        PriceText.text = price;
    }
}
