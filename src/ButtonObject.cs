/*
 * Forwards clicks from the Button on the same GameObject to an optional delegate; Awake needs that
 * Button to be present.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonObject : MonoBehaviour
{
    public delegate void OnButtonClick();
    public OnButtonClick delegateOnButtonClick;

    private void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClickThis);
    }

    private void OnClickThis()
    {
        if (delegateOnButtonClick != null)
        {
            delegateOnButtonClick();
        }
    }
}
