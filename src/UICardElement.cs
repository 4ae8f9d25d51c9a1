/*
 * Shows a hero card in the deck collection. Init sets the hero id and its icon. OnFadeOn and
 * OnFadeOff switch between normal and "Selected", with a matching tint. A click on a card that is
 * not selected asks the controller to select it. A click on a selected card asks the controller to
 * remove it from deck slot indexOnDeckBattle.
 */
using UnityEngine;
using UnityEngine.UI;


[RequireComponent(typeof(Image))]
public class UICardElement : MonoBehaviour
{
    public int idHero { get; set; }
    public int index { get; set; }
    private int indexBattle;

    /// <summary>
    /// Index of the deck slot holding this hero. BattleDeckView sets it to -1 when the hero is not
    /// in the crew.
    /// </summary>
    public int indexOnDeckBattle
    {
        get { return indexBattle; }
        set { indexBattle = value; }
    }

    [SerializeField] private Color onColor;
    [SerializeField] private Color offColor;
    private Image imageAvatar;
    private Button buttonElement;
    private Text selectedText;
    private bool isSelected;
    private BattleDeckController controller;

    void Awake()
    {
        imageAvatar = GetComponent<Image>();
        buttonElement = GetComponent<Button>();
        // Each card looks up the controller once in Awake.
        controller = FindObjectOfType<BattleDeckController>();
        // The first Text among the children is used as the "Selected" label.
        selectedText = GetComponentInChildren<Text>();
        buttonElement.onClick.AddListener(Clicked);
    }

    private void Clicked()
    {
        if (!isSelected)
            controller.OnSelectCard(transform, idHero);
        else
            controller.RemoveCard(indexOnDeckBattle);
    }

    public void Init(int id)
    {
        idHero = id;
        var data = DataController.Instance.dataResource;
        // The hero id is mapped to its icon index through DataConfig.HASH_ID_HEORES.
        int indexInSprite = DataConfig.HASH_ID_HEORES[id];
        imageAvatar.sprite = data.listIconHeroes[indexInSprite];
    }

    public void OnFadeOn()
    {
        selectedText.text = string.Empty;
        // isSelected decides what the next click does: select this card, or remove it from the
        // deck.
        isSelected = false;
        imageAvatar.color = onColor;
    }

    public void OnFadeOff()
    {
        selectedText.text = "Selected";
        isSelected = true;
        imageAvatar.color = offColor;
    }
}
