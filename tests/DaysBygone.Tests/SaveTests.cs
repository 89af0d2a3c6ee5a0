/*
 * Checks that progress written by GameData.SaveData survives GameData.ResetData and a reload, that
 * a stat save holding another kind of serialized object is rejected, and that an empty save folder
 * loads the starting values.
 */
using System;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;
using UnityEngine;
using Xunit;

public class SaveTests : Game
{
    [Fact]
    public void SavedProgressComesBackAndAFreshFolderStartsFromTheResetValues()
    {
        // The first load gives day 1, the starting stage.
        GameData.LoadData();
        Assert.Equal(1, GameData.resource.data.stage);
        GameData.resource.data.stage = 7;
        GameData.resource.data.AddGold(1234);
        GameData.stat.data.statLevel[(int)STAT.Damage] = 3;
        GameData.hero.data.heroList[3] = new HeroData { level = 5, dateFound = DateTime.Now };
        GameData.spell.data.equippedSpells.Add(SPELL.Fireball);
        GameData.weapon.data.GetEquippedWeapon().id = 2;
        GameData.SaveData();
        // Memory is cleared here, so the values checked after the next load can only have come
        // from the files.
        GameData.ResetData();

        GameData.LoadData();
        Assert.Equal(7, GameData.resource.data.stage);
        Assert.Equal(1234, GameData.resource.data.gold);
        Assert.Equal(3, GameData.stat.data.statLevel[(int)STAT.Damage]);
        Assert.Equal(5, GameData.hero.data.heroList[3].level);
        Assert.Contains(SPELL.Fireball, GameData.spell.data.equippedSpells);
        Assert.Equal(2, GameData.weapon.data.GetEquippedWeapon().id);

        // A save file that holds any other kind of object is logged and reset, the object never built.
        using (var file = File.Create(StatDataManager.filepath)) new BinaryFormatter().Serialize(file, new Version(1, 2));
        GameData.stat.Load();
        Assert.Contains(Debug.messages, m => m.StartsWith("Failed to load Stats"));
        // The saved damage level of 3 is gone, and the stat data holds its reset value of 0.
        Assert.Equal(0, GameData.stat.data.statLevel[(int)STAT.Damage]);

        // A new folder has no save files, so the load falls back to stage 1 and zero gold.
        Application.persistentDataPath = NewFolder();
        GameData.LoadData();
        Assert.Equal(1, GameData.resource.data.stage);
        Assert.Equal(0, GameData.resource.data.gold);
    }
}
