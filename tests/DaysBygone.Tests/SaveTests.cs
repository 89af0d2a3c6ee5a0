using UnityEngine;
using Xunit;

public class SaveTests : Game
{
    [Fact]
    public void SavedProgressComesBackAndAFreshFolderStartsFromTheResetValues()
    {
        GameData.LoadData();
        Assert.Equal(1, GameData.resource.data.stage);
        GameData.resource.data.stage = 7;
        GameData.resource.data.AddGold(1234);
        GameData.stat.data.statLevel[(int)STAT.Damage] = 3;
        GameData.SaveData();
        GameData.ResetData();

        GameData.LoadData();
        Assert.Equal(7, GameData.resource.data.stage);
        Assert.Equal(1234, GameData.resource.data.gold);
        Assert.Equal(3, GameData.stat.data.statLevel[(int)STAT.Damage]);

        Application.persistentDataPath = NewFolder();
        GameData.LoadData();
        Assert.Equal(1, GameData.resource.data.stage);
        Assert.Equal(0, GameData.resource.data.gold);
    }
}
