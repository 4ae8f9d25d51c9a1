/*
 * One star in the rating popup: it lights or hides its star image and, when clicked, tells the
 * popup to choose its position.
 */
using UnityEngine;
using UnityEngine.UI;

public class StarRateButton : MonoBehaviour
{
    [SerializeField]
    private GameObject starObject;
    [SerializeField]
    private int index;
    private RatePopUp rateController;
    private Button btnClicker;

    public void Init(int index, RatePopUp rateController)
    {
        // The position passed from RatePopUp replaces the serialized index.
        this.index = index;
        this.rateController = rateController;
        btnClicker = GetComponent<Button>();
        btnClicker.onClick.AddListener(OnClickThis);
    }

    public void SetEnableStar(bool isEnable)
    {
        starObject.SetActive(isEnable);
    }

    void OnClickThis()
    {
        rateController.ChooseStar(index);
    }
}
