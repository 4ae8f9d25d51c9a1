/*
 * Shows one level entry in a list. SetData fills its labels and stars and makes it visible, and a
 * click sends the stored id through EventMainMenuManager.
 */
using UnityEngine;
using UnityEngine.UI;

public class LevelElement : MonoBehaviour {
    int id { get; set; }
    [SerializeField] Text levelName;
    [SerializeField] Transform starPanel;
    [SerializeField] Text staminaCost;
    [SerializeField] Text timePlay;
    [SerializeField] GameObject starObj;
    void Awake() {
        GetComponent <Button>().onClick.AddListener(OnClicked);
        Init();
    }
    /// <summary>
    /// The loop runs for i = 1 and 2, adding two star copies next to any children starPanel already
    /// has.
    /// </summary>
    void Init() {
        for (int i = 1; i < 3; i++)
        {
            GameObject star = Instantiate(starObj);
            star.transform.SetParent(starPanel, false);
        }
    }
    /// <summary>
    /// Shows the children whose index is below numberStar. For example, with three stars and
    /// numberStar 2, the first two show; zero or less hides all.
    /// </summary>
    void SetStar(int numberStar) {
        for (int i = 0; i < starPanel.childCount; i++) {
            starPanel.GetChild(i).gameObject.SetActive(i < numberStar);
        }
    }
    public void SetData(string namer, int id, int staminaCost, int numberStar) {
        this.levelName.text = namer;
        this.id = id;
        this.staminaCost.text = staminaCost.ToString();
        SetStar(numberStar);
        this.gameObject.SetActive(true);
    }
    void OnClicked() {
        EventMainMenuManager.instance.OnClickedLevel(id);
    }
}
