/*
 * Effect and sound hooks for one star; the sound name is SOUND_STAR_PING formatted with the star's
 * one-based sibling position, so the third child uses 3.
 */
using UnityEngine;

public class StarReaction : MonoBehaviour
{
    [SerializeField] GameObject effectObject;

    int index { get { return transform.GetSiblingIndex(); } }
    private string stringStarFinal { get { return string.Format(StringHelper.SOUND_STAR_PING, index + 1); } }

    public void DoStar()
    {
        effectObject.SetActive(true);
    }
    public void DoSoundStar()
    {
        AudioAssistant.Shot(stringStarFinal);
    }
}
