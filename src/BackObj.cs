/*
 * Hides its GameObject when btnBack is clicked or HideThisPopUp is called, then calls the optional
 * delegate.
 */
using UnityEngine;
using UnityEngine.UI;

public class BackObj : MonoBehaviour
{
    public delegate void OnThisPopUpHide();
    public OnThisPopUpHide delegateOnThisPopUpHide;

    [SerializeField]
    private Button btnBack;

    private void Awake()
    {
        // The listener is attached only if btnBack is assigned by the time Awake runs.
        if (btnBack != null)
        {
            btnBack.onClick.AddListener(HideThisPopUp);
        }
    }

    public void HideThisPopUp()
    {
        // The object is deactivated before the delegate runs, so the delegate sees it already
        // hidden.
        gameObject.SetActive(false);
        if (delegateOnThisPopUpHide != null)
        {
            delegateOnThisPopUpHide();
        }
    }
}
