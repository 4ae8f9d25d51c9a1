/*
 * Avatar button in a skill choice list that shows an avatar and a highlight. On click it reports
 * its stored index to EventMainMenuManager.OnChangeSkill, which is zero until SetIndex runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkillChooseButton : MonoBehaviour {
    int index;
    [SerializeField] Image imgAvatar;
    [SerializeField] GameObject objHighLight;
    void Awake() {
        GetComponent<Button>().onClick.AddListener(OnClicked);
    }
    public void SetAvatar(Sprite avatar) {
        imgAvatar.sprite = avatar;
    }
    public void SetIndex(int index) {
        this.index = index;
    }
    public void SetHighLight(bool isHighLight) {
        objHighLight.SetActive(isHighLight);
    }
    void OnClicked() {
        EventMainMenuManager.instance.OnChangeSkill(index);
    }
}
