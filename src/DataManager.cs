/*
 * Loads the more-games feed. Start optionally replaces the feed address with the inspector value
 * and starts MoreGameContext's JSON coroutine. SetCachedAds parses the result into the static
 * listCachedAds, makes each icon address absolute and shows the first entry in the assigned
 * AppInfoItem.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json;
using UnityEngine;

public class DataManager : MonoBehaviour
{
    public static DataManager instance;
    public static List<AppInfo> listCachedAds = new List<AppInfo>();

    [SerializeField]
    private string urlMoreGame;
    [SerializeField]
    private AppInfoItem appInfoItem;

    private void Awake()
    {
        instance = this;
    }

    private void Start()
    {
        if (!string.IsNullOrEmpty(urlMoreGame))
        {
            MoreGameContext.url = urlMoreGame;
        }
        StartCoroutine(MoreGameContext.LoadJSON());
    }

    public static void SetCachedAds(string json)
    {
        try
        {
            // A JSON null yields an empty list. A parse error is logged and returns early, leaving
            // the previous list in place.
            listCachedAds = JsonConvert.DeserializeObject<List<AppInfo>>(json) ?? new List<AppInfo>();
        }
        catch (JsonException e)
        {
            Debug.Log("More games: " + e.Message);
            return;
        }
        Uri address = new Uri(MoreGameContext.url);
        for (int i = 0; i < listCachedAds.Count; i++)
        {
            // Relative icon paths resolve against the feed address; absolute ones are kept as they
            // are.
            listCachedAds[i].IconURL = new Uri(address, listCachedAds[i].IconURL).AbsoluteUri;
        }
        if (instance != null && instance.appInfoItem != null && listCachedAds.Count > 0)
        {
            instance.appInfoItem.gameObject.SetActive(true);
            instance.appInfoItem.LoadInfo(listCachedAds[0]);
        }
    }
}
