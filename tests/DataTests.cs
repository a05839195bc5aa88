using UnityEngine;
using Util;
using Xunit;

public class DataTests : GameTest
{
    [Fact]
    public void SaveRoundTripAndEmptyStore()
    {
        NewRun();
        Assert.False(Singleton<SaveDataManager>.Instance.ReadData());
        Assert.Equal(1, Singleton<SaveDataManager>.Instance.getUserInfo().Lv);
        UserInfo info = Singleton<SaveDataManager>.Instance.getUserInfo();
        info.Gold = 12;
        info.GiftInd.Add(3);
        info.SoundState = false;
        Singleton<SaveDataManager>.Instance.SaveDate();

        NewRun();
        Assert.True(Singleton<SaveDataManager>.Instance.ReadData());
        UserInfo read = Singleton<SaveDataManager>.Instance.getUserInfo();
        Assert.Equal(12, read.Gold);
        Assert.Equal(new[] { 3 }, read.GiftInd);
        Assert.False(read.SoundState);
    }
}
