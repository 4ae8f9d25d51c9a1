/*
 * Creates a short-lived text label under the DataController object. Bubbling builds the object and
 * attaches a ScoreBubble. That component's Start tweens the label up one unit over TIME_BUBBLE and
 * then destroys it.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class ScoreBubble : MonoBehaviour
{
    private const float TIME_BUBBLE = 1.5f;

    public static void Bubbling(string content, Vector3 position, int sizeLevel)
    {
        GameObject bubbleObject = new GameObject("ScoreBubble", typeof(RectTransform));
        bubbleObject.transform.SetParent(DataController.Instance.transform, false);
        bubbleObject.transform.position = position;
        // Each sizeLevel adds 20% scale: sizeLevel 2 gives 1.4, and 0 keeps the normal size.
        bubbleObject.transform.localScale = Vector3.one * (1f + 0.2f * sizeLevel);
        Text text = bubbleObject.AddComponent<Text>();
        text.font = Resources.GetBuiltinResource<Font>("Arial.ttf");
        text.text = content;
        bubbleObject.AddComponent<ScoreBubble>();
        Debug.Log("Bubble: " + content);
    }

    private void Start()
    {
        transform.DOMoveY(transform.position.y + 1f, TIME_BUBBLE);
        // The destroy delay equals the tween duration, so the label disappears when its rise ends.
        Destroy(gameObject, TIME_BUBBLE);
    }
}
