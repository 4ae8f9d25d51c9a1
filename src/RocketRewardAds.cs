/*
 * Wraps rewarded video ads through Unity Ads. Awake starts the service with test mode off, and
 * IsReady reports whether the rewarded placement can play. Show runs the open callback before it
 * requests the ad.
 */
using System;
using UnityEngine;
using UnityEngine.Advertisements;

public class RocketRewardAds : MonoBehaviour
{
    private const string GAME_ID = "rocket.battle.royal";
    private const string PLACEMENT_REWARDED = "rewardedVideo";

    private void Awake()
    {
        Advertisement.Initialize(GAME_ID, false);
    }

    public bool IsReady()
    {
        return Advertisement.IsReady(PLACEMENT_REWARDED);
    }

    public void Show(Action onOpen, Action<ShowResult> onResult)
    {
        if (onOpen != null)
        {
            onOpen();
        }
        ShowOptions options = new ShowOptions();
        options.resultCallback = result =>
        {
            if (onResult != null)
            {
                // The double cast maps the library result onto the game's own ShowResult by
                // numeric value, so the two enums must keep matching values.
                onResult((ShowResult)(int)result);
            }
        };
        Advertisement.Show(PLACEMENT_REWARDED, options);
    }
}
