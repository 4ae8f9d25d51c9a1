/*
 * Checks through Android's package manager whether an app with the given package name is
 * installed, by asking for its launch intent.
 */
using System;

using UnityEngine;

public class PackageUtils
{

    public static bool CheckInstalled(string package)
    {
        AndroidJavaClass unityPlayer = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject activity = unityPlayer.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject packageManager = activity.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject intent = null;
        try
        {
            intent = packageManager.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[]
            {
                package
            });
            // A null launch intent means there is no launchable app under that name.
            if (intent != null)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        catch (Exception)
        {
            return false;
        }
        finally
        {
            if (intent != null) intent.Dispose();
            packageManager.Dispose();
            activity.Dispose();
            unityPlayer.Dispose();
        }
    }

}
