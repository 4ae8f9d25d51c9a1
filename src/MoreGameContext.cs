/*
 * Fetches the cross-promotion app list from a web endpoint with type 0. On success it passes the
 * raw JSON to DataManager's ad cache, and on an error it does nothing. AppInfo is the serializable
 * record for one listed app.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class MoreGameContext
{
    /// <summary>
    /// LoadJSON sends its query string appended to this base address.
    /// </summary>
    public static string url = "http://api.moregames.example:8080/FatCAt/apps/search/findByType";

    public static IEnumerator LoadJSON()
    {
        string surfix = "?type=0";
        WWW www = new WWW(url+surfix);

        yield return www;

        if (www.error == null)
        {
            if (www.error == null)
                Processjson(www.text);
        }
    }

    static void Processjson(string jsonString)
    {
        DataManager.SetCachedAds(jsonString);
    }
}

[System.Serializable]
public class AppInfo
{
    public string Id;
    public string AppId { get; set; }
    public string PackageName { get; set; }



    public string Name { get; set; }
    public string Description { get; set; }
    public string IconURL { get; set; }
    public int Gold { get; set; }
    public string URL { get; set; }
    public string Display_App { get; set; }

    public int zOrder{get;set;}
}
