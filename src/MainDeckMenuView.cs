/*
 * Shows one zone screen over the deck menu. OpenZone activates a zone object, and OnAScreenShow
 * hides the menu content and title and shows the home button. When a zone's BackObj reports it has
 * hidden, OnAScreenHide reverses this. Hide subscriptions are added on enable and removed on
 * disable, so toggling the view does not stack duplicate handlers.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainDeckMenuView : MonoBehaviour
{
    [SerializeField]
    private Transform content;
    [SerializeField]
    private BuildUpElement element;
    [SerializeField]
    private GameObject[] listOfZone;
    [SerializeField]
    private GameObject tittle;
    [SerializeField]
    private Button homeBtn;
    [SerializeField]
    private BuildUpSceneManager baseSceneObj;

    void Awake()
    {
        homeBtn.onClick.AddListener(baseSceneObj.GoToLobby);
    }

    void OnEnable()
    {
        for (int i = 0; i < listOfZone.Length; i++)
        {
            // Every zone object must carry a BackObj, or GetComponent returns null and this loop
            // throws.
            listOfZone[i].GetComponent<BackObj>().delegateOnThisPopUpHide += OnAScreenHide;
        }
    }

    void OnDisable()
    {
        for (int i = 0; i < listOfZone.Length; i++)
        {
            listOfZone[i].GetComponent<BackObj>().delegateOnThisPopUpHide -= OnAScreenHide;
        }
    }

    /// <summary>
    /// i must be a valid index into listOfZone; an out-of-range zone index throws
    /// IndexOutOfRangeException.
    /// </summary>
    public void OpenZone(int i)
    {
        listOfZone[i].SetActive(true);
    }

    public void OnAScreenShow()
    {
        content.gameObject.SetActive(false);
        tittle.SetActive(false);
        homeBtn.gameObject.SetActive(true);
    }

    /// <summary>
    /// Each reference is tested first, so this skips any field that is unset or whose Unity object
    /// has been destroyed, since destroyed objects compare equal to null.
    /// </summary>
    public void OnAScreenHide()
    {
        if (content != null)
        {
            content.gameObject.SetActive(true);
        }
        if (tittle != null)
        {
            tittle.SetActive(true);
        }
        if (homeBtn != null)
        {
            homeBtn.gameObject.SetActive(false);
        }
    }
}
