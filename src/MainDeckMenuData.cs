/*
 * Holds inspector-set arrays of zone pictures and zone names for the deck menu.
 */
using UnityEngine;

public class MainDeckMenuData : MonoBehaviour
{
    public Sprite[] imageShows;
    public string[] nameOfZone;
}
