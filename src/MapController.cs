/*
 * Resizes a 2D box collider so it spans the farthest tower distance in a campaign design, plus one
 * screen width.
 */
using UnityEngine;

public class MapController : MonoBehaviour
{
    public BoxCollider2D boxLimit;
    public float distScreen = 12.8f;

    public void SetLimitBox(DesignLevelCampaign designLevel)
    {
        float distMax = 0;
        for (int i = 0; i < designLevel.listTowerSpawnCharacter.Count; i++)
        {
            distMax = Mathf.Max(distMax, designLevel.listTowerSpawnCharacter[i].distBettwenTower);
        }
        // With the farthest tower at 2, width is 38.4 and offset x is 12.8, so the left edge sits
        // at −6.4.
        float width = (distMax + 1) * distScreen;
        boxLimit.size = new Vector2(width, boxLimit.size.y);
        boxLimit.offset = new Vector2(width / 2 - distScreen / 2, boxLimit.offset.y);
    }
}
