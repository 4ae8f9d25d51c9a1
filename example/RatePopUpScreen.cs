/*
 * Builds the rate popup prefab: a title, five star buttons under a "Stars" node, a package name
 * string and a submit button. Each star gets an "On" child as its starObject. The stars go to the
 * popup as a list.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// The rate popup (DataController.ratePopUpPrefab): five stars and submit.
public static class RatePopUpScreen
{
    public static void Register()
    {
        GameObject popup = Build.Prefab("Prefabs/UI/RatePopUp", typeof(Canvas), typeof(RatePopUp));
        RatePopUp rate = popup.GetComponent<RatePopUp>();
        Build.Text("TxtTitle", popup.transform, "Rate us");
        Transform stars = Build.Node("Stars", popup.transform).transform;
        List<StarRateButton> listStar = new List<StarRateButton>();
        // Stars are named Star1 to Star5, and their position in the list matches their number
        // minus one.
        for (int i = 0; i < 5; i++)
        {
            StarRateButton star = Build.Button("Star" + (i + 1), stars).gameObject.AddComponent<StarRateButton>();
            Build.Set(star, "starObject", Build.Node("On", star.transform));
            listStar.Add(star);
        }
        Build.Set(rate, "listStarButton", listStar);
        Build.Set(rate, "packageName", "com.rocket.battle.royal");
        Build.Set(rate, "btnSubmit", Build.Button("BtnSubmit", popup.transform));
    }
}
