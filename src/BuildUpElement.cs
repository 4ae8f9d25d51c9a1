/*
 * A zone button that shows a name and picture, stores its index through SetData, and on click
 * sends that index to the shared event hub's zone choice.
 */
using UnityEngine;
using UnityEngine.UI;

public class BuildUpElement : MonoBehaviour
{
    [SerializeField]
    private Text namer;
    [SerializeField]
    private Image imageShow;

    public int index;
    void Awake()
    {
        GetComponent<Button>().onClick.AddListener(OnClick);
    }

    public void SetData(string nameOfBtn, Sprite image, int indexer)
    {
        namer.text = nameOfBtn;
        imageShow.sprite = image;
        index = indexer;
    }

    private void OnClick()
    {
        EventBuildUpManager.instance.OnChooseZone(index);
    }
}
