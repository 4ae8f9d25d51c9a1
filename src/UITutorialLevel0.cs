/*
 * Tutorial overlay for the first level. Its button asks EventGamePlayManager for the next step,
 * and the public setters let the tutorial flow toggle the mask, the NPC and a pointing hand and
 * move the hand.
 */
using UnityEngine;
using UnityEngine.UI;

public class UITutorialLevel0 : MonoBehaviour
{
    public Canvas canvasUI;
    public Button btTutorial;
    public GameObject objMaskDark;
    public GameObject objMaskWhite;
    public GameObject objNPC;
    public GameObject objNPCCHaracter;
    public GameObject objTxt;
    public Text txtNPC;
    public GameObject objHand;
    public GameObject iconHand;
    void Start()
    {
        btTutorial.onClick.AddListener(RequestNextStepTut);
        // Override sorting makes the hand icon use its own sorting order instead of its parent
        // canvas order.
        iconHand.GetComponent<Canvas>().overrideSorting = true;
    }

    public void Init()
    {
        canvasUI.worldCamera = Camera.main;
    }

    void RequestNextStepTut()
    {
        EventGamePlayManager.instance.SendRequestNextStepTut();
    }

    public void SetActiveMaskALL(bool isActive)
    {
        // Only the white mask is toggled; objMaskDark is left as it is.
        objMaskWhite.SetActive(isActive);
    }

    public void SetActiveNPC(bool isActive)
    {
        objNPC.SetActive(isActive);
    }

    public void SetActiveHand(bool isActive)
    {
        objHand.SetActive(isActive);
    }

    public void SetPositionHand(Vector3 posNew)
    {
        objHand.transform.position = posNew;
    }
}
