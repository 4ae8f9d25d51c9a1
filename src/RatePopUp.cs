/*
 * Rating popup: star buttons report their position, the chosen star lights all stars up to it, and
 * submitting thanks the player and closes the popup.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class RatePopUp : MonoBehaviour
{
    [SerializeField]
    private Button btnSubmit;
    private int currentStar;
    [SerializeField]
    private string packageName;
    [SerializeField]
    private List<StarRateButton> listStarButton = new List<StarRateButton>();
    void Start()
    {
        for (int i = 0; i < listStarButton.Count; i++)
        {
            listStarButton[i].Init(i, this);
        }
        // Star indices are zero-based, so 4 preselects the fifth star and lights stars 0 to 4.
        ChooseStar(4);
        btnSubmit.onClick.AddListener(OnClickSubmitBtn);
    }

    public void ChooseStar(int index)
    {
        for (int i = 0; i < listStarButton.Count; i++)
        {
            listStarButton[i].SetEnableStar(i <= index ? true : false);
        }
        currentStar = index;
    }

    void OnClickSubmitBtn()
    {
        PopUpManager.instance.ShowComfirm("Done", "Thank you for rating us!", null);
        // Only a five-star choice opens the store page for packageName and saves the
        // IsRatedFiveStar flag.
        if (currentStar == 4)
        {
            Application.OpenURL("market://details?id=" + packageName);
            PlayerPrefs.SetInt("IsRatedFiveStar", 1);
        }
        gameObject.SetActive(false);
    }

    public static bool IsRatedFiveStar()
    {
        // GetInt returns 0 for a missing key, so this is false until a five-star submit.
        return PlayerPrefs.GetInt("IsRatedFiveStar") == 1;
    }

    public static int GetAmountRate()
    {
        return PlayerPrefs.GetInt("RateAmount");
    }
}
