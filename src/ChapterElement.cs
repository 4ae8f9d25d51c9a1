/*
 * Displays one chapter on a menu. SetData stores the id and open state, fades and half-sizes
 * closed chapters, and shows the id as two digit sprites. A click on an open chapter sends its id
 * to the main menu event manager.
 */
using UnityEngine;

public class ChapterElement : MonoBehaviour
{
    public int id { get; set; }

    [SerializeField]
    private Color fadedColor;

    private SpriteRenderer chapterImage;

    private bool isOpenned;
    private Vector3 originalScale;

    [Header("Show Chapter Number")]
    [SerializeField] SpriteRenderer sprNumberOne;
    [SerializeField] SpriteRenderer sprNumberTwo;

    void Awake()
    {
        chapterImage = GetComponent<SpriteRenderer>();
        // SetData always scales from this value, so repeated calls never halve an already halved
        // size.
        originalScale = transform.localScale;
    }

    public void rotateToCenter(Transform centerObj)
    {
        Vector3 vectorToTarget = centerObj.position;
        Vector3 rotate = transform.rotation.eulerAngles;
        // Atan2 gives the angle from this object to the center in degrees, plus 90; e.g. a center
        // straight above gives 90, so z becomes 180.
        rotate.z = Mathf.Atan2(vectorToTarget.y - transform.position.y, vectorToTarget.x - transform.position.x) * Mathf.Rad2Deg + 90;
        transform.eulerAngles = rotate;
    }

    public void SetData(int id, bool isOpenned)
    {
        this.id = id;
        this.isOpenned = isOpenned;
        chapterImage.color = isOpenned ? Color.white : fadedColor;
        Vector3 localScale = originalScale;
        if (!isOpenned) localScale /= 2;
        transform.localScale = localScale;
        SetNumber(id);
    }

    void SetNumber(int idNumber)
    {
        // Only two digit sprites exist, so ids above 99 keep the previous digits; 7 shows 0 and 7,
        // 42 shows 4 and 2.
        if (idNumber > 99) return;
        int digit = idNumber / 10;
        sprNumberOne.sprite = DataController.Instance.dataResource.GetNumber(digit);
        digit = idNumber % 10;
        sprNumberTwo.sprite = DataController.Instance.dataResource.GetNumber(digit);
    }

    void OnMouseUpAsButton()
    {
        if (!isOpenned) return;
        EventMainMenuManager.instance.OnClickedChapter(id);
    }
}
