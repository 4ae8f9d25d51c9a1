/*
 * Persistent singleton that shows two popups, a one-button confirm and a yes/no question, each
 * carrying callbacks. Only the first instance survives scene loads, and later copies destroy
 * themselves. Buttons are wired once in Awake. A click hides the popup and clears the stored
 * callbacks before invoking the chosen one, so a callback can open another popup without its own
 * callback being wiped.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PopUpManager : MonoBehaviour
{
    public static PopUpManager instance;

    [Header("Confirm")]
    [SerializeField] private GameObject confirmPopUp;
    [SerializeField] private Text txtConfirmTitle;
    [SerializeField] private Text txtConfirmContent;
    [SerializeField] private Button btnConfirmOk;

    [Header("Ask question")]
    [SerializeField] private GameObject questionPopUp;
    [SerializeField] private Text txtQuestionTitle;
    [SerializeField] private Text txtQuestionContent;
    [SerializeField] private Button btnYes;
    [SerializeField] private Button btnNo;

    private Action onConfirm;
    private Action onYes;
    private Action onNo;

    private void Awake()
    {
        // A duplicate destroys itself before it reaches the listener wiring, so its buttons are
        // never hooked up.
        if (instance != null && instance != this)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
        btnConfirmOk.onClick.AddListener(OnClickConfirm);
        btnYes.onClick.AddListener(OnClickYes);
        btnNo.onClick.AddListener(OnClickNo);
        confirmPopUp.SetActive(false);
        questionPopUp.SetActive(false);
    }

    public void ShowComfirm(string title, string content, Action onConfirm = null)
    {
        txtConfirmTitle.text = title;
        txtConfirmContent.text = content;
        // A later call replaces any pending callback rather than queuing it; with null, closing
        // only hides the popup.
        this.onConfirm = onConfirm;
        confirmPopUp.SetActive(true);
    }

    public void ShowAskQuestion(string title, string content, Action onYes, Action onNo)
    {
        txtQuestionTitle.text = title;
        txtQuestionContent.text = content;
        this.onYes = onYes;
        this.onNo = onNo;
        questionPopUp.SetActive(true);
    }

    public void AskForBuyGem()
    {
        // Yes opens the in-app shop, and No only closes the popup because its callback is null.
        ShowAskQuestion("Opp!", "Not enough gems. Do you want to buy more?", InAppShop.instance.OpenShop, null);
    }

    public void AskForExchangeStamina()
    {
        ShowAskQuestion("Opp!", "Not enough stamina. Exchange gems for stamina?", () => ShowExchange(UnitExchange.Stamina), null);
    }

    public void AskForExchangeCoin()
    {
        ShowAskQuestion("Opp!", "Not enough coins. Exchange gems for coins?", () => ShowExchange(UnitExchange.Coin), null);
    }

    private void ShowExchange(UnitExchange unit)
    {
        // The exchange manager is looked up when Yes is clicked, not when the question is asked,
        // and the step is skipped if no manager exists.
        if (ExchangeManager.instance != null)
        {
            ExchangeManager.instance.ShowExchange(unit);
        }
    }

    private void OnClickConfirm()
    {
        confirmPopUp.SetActive(false);
        // The callback is copied and cleared before it runs, so a callback that shows a new
        // confirm keeps its own onConfirm.
        Action callback = onConfirm;
        onConfirm = null;
        if (callback != null)
        {
            callback();
        }
    }

    private void OnClickYes()
    {
        Answer(onYes);
    }

    private void OnClickNo()
    {
        Answer(onNo);
    }

    private void Answer(Action callback)
    {
        questionPopUp.SetActive(false);
        // Both callbacks are cleared whichever button was pressed.
        onYes = null;
        onNo = null;
        if (callback != null)
        {
            callback();
        }
    }
}
