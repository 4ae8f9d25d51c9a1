/*
 * Shows one cross-promoted app. LoadInfo stores the link and package name, hides the name and
 * icon, and starts loading the icon. getCachedWWW reads a copy under persistentDataPath if it is
 * at most 300 hours old, and otherwise reads the web URL. doLoad then saves a fresh download to
 * disk, or deletes a cached file that failed to load. The name and icon appear only once a
 * non-null texture arrives, and clicking opens the link and logs the package name.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;
using System.IO;

public class AppInfoItem :MonoBehaviour
{
    [SerializeField]
    RawImage Icon;

    string openURL;

    public Text Name;

    string packageName;

    public void LoadInfo(AppInfo info)
    {
        openURL = info.URL;
        Name.text = info.Name;

        Name.gameObject.SetActive(false);
        Icon.gameObject.SetActive(false);

        packageName = info.PackageName;

        StartCoroutine(loadIcon(info.IconURL));
    }

    IEnumerator loadIcon(string url)
    {
        WWW www = getCachedWWW(url);
        yield return www;

        if (www.error == null)
        {
            OnLoadingComplete(www.texture);
        }
        else
        {
            // If the icon fails to load, the whole item is hidden rather than shown without a
            // picture.
            gameObject.SetActive(false);
        }
    }

    void OnLoadingComplete(Texture2D tex)
    {
        if(tex!=null)
        {
            Name.gameObject.SetActive(true);
            Icon.gameObject.SetActive(true);
            Icon.texture = tex;
            Icon.color = Color.white;
        }
    }


    public void OnOpenButtonClick()
    {

        if (openURL != null)
        {
            Application.OpenURL(openURL);
            Analytics.LogClickCrossPromotion(packageName);
        }

    }

    public WWW getCachedWWW(string url)
    {
        string textureName = Application.persistentDataPath;
        // Base64 output can contain '/', so it becomes '_' to keep the URL-derived name one file
        // inside the folder.
        textureName += "/" + Convert.ToBase64String(System.Text.Encoding.UTF8.GetBytes(url)).Replace('/', '_');

        bool web = false;

        WWW www;

        bool isCached = File.Exists(textureName);

        if(isCached)
        {
            DateTime lastWriteTimeUtc = File.GetLastWriteTimeUtc(textureName);

            DateTime utcNow = DateTime.UtcNow;

            double totalHours = utcNow.Subtract(lastWriteTimeUtc).TotalHours;

            // For example, a file written 301 hours ago counts as stale and is fetched from the
            // web again.
            if (totalHours > 300)
            {
                isCached = false;
            }
        }

        if (isCached)
        {
            www = new WWW("file://" + textureName);
        }
        else
        {
            web = true;
            www = new WWW(url);
        }
        // loadIcon and doLoad both wait on this same WWW: one shows the texture, the other updates
        // the disk cache.
        StartCoroutine(doLoad(www, textureName,web));
        return www;
    }

    IEnumerator doLoad(WWW www,string filePath,bool web)
    {
        yield return www;
        if (www.error == null)
        {
            if (web)
            {
                File.WriteAllBytes(filePath, www.bytes);
            }
        }
        else
        {
            if (!web)
            {
                File.Delete(filePath);
            }
        }
    }



    /// <summary>
    /// This stops pending icon loads and cache writes started by this item.
    /// </summary>
    void OnDestroy()
    {
        Debug.Log("stop all appinfoItem");
        StopAllCoroutines();
    }


}
