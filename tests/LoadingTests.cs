using UnityEngine;
using Xunit;

public class LoadingTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsPricesDurationsAndMilestonesButKeepsASavedPrice()
    {
        PlayerPrefs.SetInt(ConstanceTag.txt_shield, 700);
        Open("Loading");
        Assert.Equal(1000, PlayerPrefs.GetInt(ConstanceTag.txt_tang_toc));
        Assert.Equal(2000, GameManager.Instance.price_x2_tien);
        Assert.Equal(700, PlayerPrefs.GetInt(ConstanceTag.txt_shield));
        Assert.Equal(10f, PlayerPrefs.GetFloat(ConstanceTag.time_dong_bang));
        Assert.Equal(10000, GameManager.Instance.TotalMetPass);
        Assert.Equal(5000, PlayerPrefs.GetInt(ConstanceTag.str_ReciveCoin_Pass));
    }
}
