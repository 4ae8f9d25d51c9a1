using System;
using UnityEngine;
using Xunit;

public class GameMannagerTests
{
    [Fact]
    public void DailyPackExpiresAfterItsValidDays()
    {
        PlayerPrefs.DeleteAll();
        GameMannager.AddNewDailyPack("pack", 2);
        PlayerPrefs.SetString("StartDailyDaypack0", DateTime.Now.AddDays(-10).ToBinary().ToString());
        GameMannager.SetStartDayActiveDailyPack("pack", 1);

        GameMannager.CheckValidateOfDailyPack("pack", 2, 7);

        Assert.Equal(1, GameMannager.GetAmountDailyPack("pack"));
        Assert.Equal(0, GameMannager.GetDayStartActiveDailyPack("StartDailyDaypack0"));
    }
}
