using UnityEngine;
using UnityEngine.UI;

public class OpenShop : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        Button button = GetComponent<Button>();
        button.onClick.AddListener(OpenShoper);
    }


    void OpenShoper()
    {
        // InAppShop.instance must exist by the time the button is clicked.
        InAppShop.instance.OpenShop();
    }
}
