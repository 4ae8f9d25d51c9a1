using System;

using UnityEngine;

public class PackageUtils
{

    public static bool CheckInstalled(string package)
    {
        AndroidJavaClass version = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject locale = version.GetStatic<AndroidJavaObject>("currentActivity");
        AndroidJavaObject manager = locale.Call<AndroidJavaObject>("getPackageManager");
        AndroidJavaObject intent = null;
        try
        {
            intent = manager.Call<AndroidJavaObject>("getLaunchIntentForPackage", new object[]
            {
                package
            });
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
            manager.Dispose();
            locale.Dispose();
            version.Dispose();
        }
    }

}
