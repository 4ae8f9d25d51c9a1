/*
 * Connects the deck menu's zone buttons to its zone screens. Awake fetches the sibling view and
 * data components and subscribes to the hub's zone choice. A chosen zone then opens in the view
 * and the menu is hidden. Awake also refreshes the canvas, and Start plays the build-up music.
 */
using UnityEngine;

public class MainDeckMenuController : MonoBehaviour
{
    MainDeckMenuView menuView;
    MainDeckMenuData menuData;

    void Awake()
    {
        menuView = GetComponent<MainDeckMenuView>();
        menuData = GetComponent<MainDeckMenuData>();
        Init();
        // Needs the hub's Awake to have run already, otherwise instance is null and this throws.
        EventBuildUpManager.instance.delegateChooseZone += OpenZone;
        DataController.Instance.UpdateCanvas();
    }

    void Start()
    {
        AudioAssistant.instance.PlayMusic(StringHelper.BG_BUILD_UP);
    }

    private void Init()
    {

    }

    private void OpenZone(int index)
    {
        menuView.OpenZone(index);
        menuView.OnAScreenShow();
    }
}
