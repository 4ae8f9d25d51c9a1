/*
 * Stores today's date, as DateTime binary text, under "DailyLoginNewDay" when the popup starts.
 */
using System;
using UnityEngine;

public class DailyLoginPopUp : MonoBehaviour
{
    private void Start()
    {
        PlayerPrefs.SetString("DailyLoginNewDay", DateTime.Today.ToBinary().ToString());
    }
}
