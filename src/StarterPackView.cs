/*
 * Starter pack screen view: forwards button presses to EventMainMenuManager and offers Show and
 * Set methods that StarterPackController calls to display a pack. It never changes pack state
 * itself; the controller answers each event and calls back into it. Bonus item cells are created
 * from a template on demand and kept for reuse.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class StarterPackView : MonoBehaviour
{

    /// <summary>
    /// Template cloned by FillElementListItem for each extra bonus cell needed.
    /// </summary>
    [SerializeField]
    private StarterPackItemElement itemBonus;
    [SerializeField]
    private Transform parentItems;
    [SerializeField]
    private Image characterAvatar;
    [SerializeField]
    private Text txtAmountCardBonus;
    [SerializeField]
    private Text txtAmountCoinBonus;
    [SerializeField]
    private Text txtGemCost;
    [SerializeField]
    private Text txtBought;
    [SerializeField]
    private Text txtDescribe;
    [SerializeField]
    private Text txtPackName;
    [SerializeField]
    private Button btnNextPack;
    [SerializeField]
    private Button btnPrevPack;
    [SerializeField]
    private Button btnBuy;
    /// <summary>
    /// These three arrays are indexed by pack index; ShowDataPackIndex shows only the element at
    /// the current index.
    /// </summary>
    [SerializeField]
    private GameObject[] listBackgroundCharacterImage;
    [SerializeField]
    private GameObject[] listCharacterDescrib;
    [SerializeField]
    private GameObject[] listToggleCharacter;
    [SerializeField]
    private Button[] listButtonToggle;

    /// <summary>
    /// Pool of bonus cells; it grows to the largest item count shown and never shrinks, and extra
    /// cells are hidden.
    /// </summary>
    private List<StarterPackItemElement> listItemBonus = new List<StarterPackItemElement>();


    void Start()
    {
        btnNextPack.onClick.AddListener(OnClickNext);
        btnPrevPack.onClick.AddListener(OnClickPrev);
        btnBuy.onClick.AddListener(OnClickBuyBtn);
        for (int i = 0; i < listButtonToggle.Length; i++)
        {
            // Copies the loop index so each listener keeps its own value; capturing i would give
            // every button the final count.
            int j = i;
            listButtonToggle[i].onClick.AddListener(() => { OnChooseToggleIndex(j); });
        }
    }

    void OnChooseToggleIndex(int index)
    {
        EventMainMenuManager.instance.ClickedStarterPackToggle(index);
    }

    void OnClickBuyBtn()
    {
        EventMainMenuManager.instance.OnStarterPackBuy();
    }

    void OnClickNext()
    {
        EventMainMenuManager.instance.OnStarterPackNext();
    }

    void OnClickPrev()
    {
        EventMainMenuManager.instance.OnStarterPackPrev();
    }
    /// <summary>
    /// An index outside an array's range hides every element of that array.
    /// </summary>
    public void ShowDataPackIndex(int index)
    {        
        for (int i = 0; i < listBackgroundCharacterImage.Length; i++)
        {
            listBackgroundCharacterImage[i].SetActive(i == index);
        }

        for (int i = 0; i < listCharacterDescrib.Length; i++)
        {
            listCharacterDescrib[i].SetActive(i == index);
        }

        for (int i = 0; i < listToggleCharacter.Length; i++)
        {
            listToggleCharacter[i].SetActive(i == index);
        }
    }

    public void ShowAvatar(Sprite sprAvatar, int amount)
    {
        characterAvatar.sprite = sprAvatar;
        txtAmountCardBonus.text = string.Format("x{0}", amount);
    }

    public void ShowDescription(string des)
    {
        txtDescribe.text = des;
    }

    public void ShowCoinBonus(int amount)
    {
        txtAmountCoinBonus.text = string.Format("x{0}", amount);
    }

    public void ShowGemCost(string amount)
    {
        txtGemCost.text = amount;
    }

    /// <summary>
    /// A bought pack hides its price, shows the bought label and disables the buy button.
    /// </summary>
    public void SetBought(bool isBought)
    {
        txtGemCost.gameObject.SetActive(!isBought);
        txtBought.gameObject.SetActive(isBought);
        btnBuy.interactable = !isBought;
    }

    public void ShowPackageName(string namer)
    {
        txtPackName.text = namer;
    }

    /// <summary>
    /// Makes sure there are enough cells, hides the surplus, then fills one cell per item with its
    /// avatar and equipment border; for example, 18 cells and 12 items leave 6 hidden. Amounts are
    /// left at the default 1.
    /// </summary>
    public void ShowListItemBonus(List<IdItem> data)
    {
        if(data.Count > listItemBonus.Count)
        {
            FillElementListItem(data.Count - listItemBonus.Count);
        }
        for (int i = 0; i < listItemBonus.Count; i++)
        {
            listItemBonus[i].gameObject.SetActive(i < data.Count);
        }
        Sprite avatarSpr, boarderSpr;
        int idItem = 0;
        for(int i = 0; i < data.Count; i++)
        {
            idItem = (int)data[i];
            avatarSpr = DataController.Instance.GetItemAvatar(idItem);
            boarderSpr = DataController.Instance.GetBoarderItemOrCard(idItem, DataItemType.EQUIPMENT);
            listItemBonus[i].SetDataAvatar(avatarSpr, boarderSpr);
        }
    }

    void FillElementListItem(int amount)
    {
        for (int i = 0; i < amount; i++)
        {
            StarterPackItemElement itemInstance = Instantiate<StarterPackItemElement>(itemBonus);
            // Passing false keeps the template's local layout values instead of preserving its
            // world position under the new parent.
            itemInstance.transform.SetParent(parentItems, false);
            listItemBonus.Add(itemInstance);
        }
    }

}
